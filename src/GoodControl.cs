/*
 * A store item cell. InitGoodInfo fills the cell's labels and sprites and stores its price,
 * description, count and type. Clicking opens a confirm box with DoBuy as its callback, and DoBuy
 * then charges the player and grants the item. Type 1 raises the main weapon one level, and any
 * other type adds GoodNum_ of prop index goodType_ - 1. After 0.1 s a success message or an
 * insufficient-funds prompt appears.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GoodControl : MonoBehaviour
{
    //物品名称
    public UILabel ItemLable_;
    //购买价格
    public UILabel ItemPrice_;
    //优惠信息
    public UISprite ItemContent_;

    public UISprite ItemGood_;

    public UISprite ItemWithContent_;
    //物品类型
    private int goodType_;

    private float price_;

    //物品介绍
    private string describe_;

    private int GoodNum_;                      //道具数量

    //主相机引用
    public GameObject cam_parent_;

    public StoreUI storeInfo_;

    //初始化每一个物品方法
    public void InitGoodInfo(string name, float price, string describe, string content, string path, int num, int itemtype)
    {
        //物品名称显示
        ItemLable_.text = name;

        ItemGood_.spriteName = path;

        // DoBuy charges by parsing this label with int.Parse, not by reading price_, so the label
        // must hold a whole number.
        ItemPrice_.text = price + "";
        //优惠信息显示
        if (content != string.Empty)
        {
            ItemContent_.spriteName = content;
            ItemWithContent_.spriteName = "shop_fg_01";
        }
        else
        {
            ItemContent_.spriteName = string.Empty;
            ItemWithContent_.spriteName = string.Empty;
        }

        price_ = price;
        describe_ = describe;
        GoodNum_ = num;
        goodType_ = itemtype;
    }

    private void OnClick()
    {
        // The confirm box gets DoBuy as its callback, along with the item's description and its
        // current sprite name as the image.
        ConfirmBox.CreateMsgBox(new ConfirmBox.MsgCallBack(DoBuy), describe_, ItemGood_.spriteName);
    }

    //给钱－发送消息－UI展示的方式

    private void DoBuy()
    {
        if (goodType_ == 1)
        {
            // The price is passed as a negative amount, for example 300 becomes -300, and a true
            // return from AddMoney counts as a successful purchase.
            if (MainPlayer.It.AddMoney(0 - int.Parse(ItemPrice_.text)))
            {
                Debug.Log("主武器等级" + MainPlayer.It.MainWeaponLevel);
                MainPlayer.It.SetMainWeapon(MainPlayer.It.MainWeaponLevel + 1);               
                storeInfo_.updateMainWeapon();              
                StartCoroutine(CompleteRemind());
            }
            else
            {
                StartCoroutine(CompleteFailRemind());
            }
        }
        else
        {
            if (MainPlayer.It.AddMoney(0 - int.Parse(ItemPrice_.text)))
            {
                // Prop indices are one below the item type, so type 2 adds to prop 0 and type 3 to
                // prop 1.
                MainPlayer.It.AddProp(goodType_ - 1, GoodNum_);

                StartCoroutine(CompleteRemind());
            }
            else
            {
                StartCoroutine(CompleteFailRemind());
            }
        }
        // This runs after both success and failure, so the store's player info is refreshed either
        // way.
        storeInfo_.GetPlayerMsg();
    }

    IEnumerator CompleteRemind()
    {
        //购买完成，UI展示

        yield return new WaitForSeconds(0.1f);
        ShowMessage.CreateMsgUI("您已成功购买" + ItemLable_.text + "！");
        ShowMessage.instance_.replayTween();
    }

    IEnumerator CompleteFailRemind()
    {
        //金钱不够，点击跳转到金额购买界面

        yield return new WaitForSeconds(0.1f);
        // The callback StoreUI.DisplayCoin is handed to the prompt that offers to buy coins.
        CommonMsgUI.CreateMsgUI(new CommonMsgUI.MsgCallBack(StoreUI.DisplayCoin), "抱歉，钱不够了！", "是否前往购买金币？");
    }
}
