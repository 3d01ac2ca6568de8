/*
 * Drives one coin pack in the store. InitGoodInfo fills its labels and sprites, stores its pay
 * code and coin count, and subscribes to the billing finish event. A click opens a confirmation
 * dialog whose callback, DoBuy, starts a purchase on Android or reports a success one frame later
 * elsewhere. HandleOnBillingFinishEvent credits coins only when the reported code equals this
 * pack's pay code.
 */
using IapExtension;
using Octopus.Android;
using Octopus.Android.Egame;
using Octopus.Common;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CoinsControl : MonoBehaviour
{
    private string payCode = string.Empty;

    //物品名称
    public UILabel ItemLable_;

    //购买价格
    public UILabel ItemPrice_;

    //优惠信息
    public UISprite ItemContent_;

    //展示物品
    public UISprite ItemGood_;

    public UISprite ItemWithContent_;

    private int GoodNum_;                      //道具数量

    private float price_;                       //价格

    //主相机引用
    public GameObject cam_parent_;

    public StoreUI storeInfo_;

    //初始化每一个物品方法
    public void InitGoodInfo(string name, float price, string content, string path, int num, string paycode = "")
    {
        //物品名称显示
        ItemLable_.text = name;

        ItemPrice_.text = "￥" + price;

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

        ItemGood_.spriteName = path;

        price_ = price;
        GoodNum_ = num;

        payCode = paycode;

        //开启支付监听
        EgameAndroid.Instance.OnBillingFinishEvent += this.HandleOnBillingFinishEvent;
    }

    private void OnClick()
    {
        Debug.Log("show storeUI");
        CommonMsgUI.CreateMsgUI(new CommonMsgUI.MsgCallBack(DoBuy), "您即将购买金币", "是否确定？");
    }

    //给钱－发送消息－UI展示的方式

    private void DoBuy()
    {        
        Log.AddText("支付代码:" + payCode);

        if (Application.platform == RuntimePlatform.Android)
        {
            ShopChargeData data = new ShopChargeData();
            data.PayCode = payCode;
            Debug.Log(payCode);
            ShopChargeManager.Instance.BuyProduct(data);
        }
        else
        {
            // Off Android no store is called: the coroutine reports success for this pack's own
            // code, so the credit path still runs.
            StartCoroutine(DelayBuy(payCode));
        }

    }


    private void HandleOnBillingFinishEvent(bool success, string code)
    {
        Debug.Log("HandleOnBillingFinishEvent" + code);

        if (success)
        {
            Debug.Log("HandleOnBillingFinishEvent true");
            // A success for another pack's code is ignored. Coins are added before the store
            // refreshes so the shown total includes them; for example, GoodNum_ 100 raises
            // PlayerMoney by 100.
            if (code == payCode)
            {
                #region 您已成功支付的提示

                MainPlayer.It.AddMoney(GoodNum_);
                //更新玩家金钱情况
                StoreUI.instance_.GetPlayerMsg();

                Log.AddText("买入" + GoodNum_ + "个金币, 当前金币总数: " + MainPlayer.It.PlayerMoney);

                ShowMessage.CreateMsgUI("您已经成功购买" + GoodNum_ + "金币");

            }
            #endregion
        }
        else
        {
            #region 您未支付的提示

            Debug.Log("HandleOnBillingFinishEvent false" + code);
            #endregion
        }
    }

    IEnumerator DelayBuy(string code)
    {
        yield return null;
        HandleOnBillingFinishEvent(true, code);
    }

    void PayCall(string msg)
    {
        CommonMsgUI.CreateMsgUI(msg);
    }

    void OnPayCallback(string result)
    {

    }
}
