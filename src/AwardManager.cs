/*
 * Runs the lucky-wheel draw. OnSpin chooses between the daily free spin and a paid one, and
 * useCoin charges and starts the draw. startLucky picks a prize index, stores it in the static
 * LuckyMachine.WhoWin_ and starts the reels. The ShowLucky coroutine then grants the prize and
 * reports it after fixed waits. The spin button is disabled when a draw starts and is re-enabled
 * at the end only while today's count LuckyUI.Timer is below Def.LuckyDayTimer.
 */
using UnityEngine;
using System.Collections;

public class AwardManager : MonoBehaviour {
    //谁得奖了
    public string[] Awards = { "斧头等级UP", "石标枪增加2", "回旋镖增加2", "筒炮增加2", "金币增加200", "石标枪增加5", "回旋镖增加5", " 筒炮增加5", "金币增加500", "石标枪增加10", "回旋镖增加10", "筒炮增加10","金币增加1000" };
    //轮盘机
    public LuckyMachine[] Choujiang_;

    //实例化
    private AwardManager instance_;

    //转盘按钮
    public UIButton luckyButton;
    //转盘UI
    public LuckyUI luckyInfo_;
    //购买按钮
    public RechargeButton rechargeButton_;



    private void Awake()
    {
        instance_ = this;
    }

    //开始旋转
    public void BeginSpin()
    {
        // Needs at least three reels, and only the first three are started; any further reels stay
        // still.
        if (Choujiang_.Length > 2)
        {
            Choujiang_[0].Begin();
            Choujiang_[1].Begin();
            Choujiang_[2].Begin();
        }
    }


    //点击开始转动转盘按钮
    public void OnSpin()
    {
        //判断是否免费
        if (!luckyInfo_.FreeSwitch)
        {
            //非免费
            useCoin(LuckyUI.UseMoney);
            // GetPlayerMsg refreshes Timer, the price label and the coin count after the charge or
            // the failed charge.
            luckyInfo_.GetPlayerMsg();
        }
        else
        {
            //免费
            luckyInfo_.FreeSwitch = false;
            // The free flag is cleared before the draw, so the next click takes the paid branch
            // unless FreeLucky sets it again.
            MainPlayer.It.UpdateLuckyTime();//保存一天的时间
            useCoin(0);
            luckyInfo_.GetPlayerMsg();
        }
    }


    //是否能开始
    public void useCoin(int coins)
    {
        //如果是免费
        if (coins == 0)
        {
            // Zero selects the free path. Any other value takes the paid path, which charges
            // LuckyUI.UseMoney rather than the argument. A free spin sets Timer to 1 instead of
            // incrementing it, so it counts as the day's first draw.
            startLucky();
            luckyButton.isEnabled = false;
            LuckyUI.Timer = 1;
            MainPlayer.It.AddTodayLuckyTimer();
        }
        else
        {
            //金币购买
            if (MainPlayer.It.AddMoney(0 - LuckyUI.UseMoney))
            {
                // AddMoney is passed the negative price; a false result leads to the recharge
                // prompt and nothing is drawn.
                startLucky();
                luckyButton.isEnabled = false;
                LuckyUI.Timer++;
                MainPlayer.It.AddTodayLuckyTimer();
            }
            else
            {
                //提示去商店购买金币
                CommonMsgUI.CreateMsgUI(new CommonMsgUI.MsgCallBack(rechargeButton_.BuyCoin), "抱歉，钱不够了！", "是否前往购买金币？");
                luckyInfo_.GetPlayerMsg();
            }
        }
    }

    //判断得什么奖
    private int luckyThing(int r)
    {
        // Maps a roll r in 0..99 to a prize index by cumulative ranges. 0 has a 1 in 100 chance.
        // Indices 1–4 get 11 in 100 each, 5–8 get 7 each, 9, 11 and 12 get 4 each, and 10 gets 5.
        // Rolls 90–99 give the no-prize value 100 (10 in 100). Example: r = 50 falls in 45..51 and
        // returns 5.
        if (r == 0)
        {
            return 0;//斧头升级
        }
        else if (r <= 11)
        {
            return 1;//石标枪增加2
        }
        else if (r <= 22)
        {
            return 2;//回旋镖增加2
        }
        else if (r <= 33)
        {
            return 3;//筒炮增加2
        }
        else if (r <= 44)
        {
            return 4;//金币增加200
        }
        else if (r <= 51)
        {
            return 5;//石标枪增加5
        }
        else if (r <= 58)
        {
            return 6;//回旋镖增加5
        }
        else if (r <= 65)
        {
            return 7;//筒炮增加5
        }
        else if (r <= 72)
        {
            return 8;//金币增加500
        }
        else if (r <= 76)
        {
            return 9;//石标枪增加10
        }
        else if (r <= 81)
        {
            return 10;//回旋镖增加10
        }
        else if (r <= 85)
        {
            return 11;//筒炮增加10
        }
        else if (r <= 89)
        {
            return 12;//金币增加1000
        }
        else
        {
            //反之没得奖
            return 100;//谢谢惠顾
        }
    }

    //开始抽奖
    private void startLucky()
    {
        // Random.Range with int bounds excludes the upper bound, so r is 0..99. The prize is fixed
        // here, before the reels turn; the reels only read WhoWin_ when they stop.
        int r = UnityEngine.Random.Range(0, 100);
        Debug.Log(r + "=====================================");
        LuckyMachine.WhoWin_ = luckyThing(r);
        Debug.Log("得奖为。。。。。。。。。。。。" + LuckyMachine.WhoWin_);
        BeginSpin();
        //停止旋转后，去得到东西

        StartCoroutine(ShowLucky());
    }

    //开启对话
    private IEnumerator ShowLucky()
    {
        // The prize is granted after 2 seconds and the message shown after 2 more. Indices 0..12
        // match the ranges in luckyThing; 100 matches no case, so nothing is granted.
        yield return new WaitForSeconds(2);//这里是因为轮盘机转动需要时间，就要等停止
        switch (LuckyMachine.WhoWin_)
        {
            case 0:
                MainPlayer.It.SetMainWeapon(MainPlayer.It.MainWeaponLevel + 1);//斧头升级
                break;
            case 1:
                MainPlayer.It.AddProp(1, 2);//增加石标枪
                break;
            case 2:
                MainPlayer.It.AddProp(2, 2);//增加回旋镖
                break;
            case 3:
                MainPlayer.It.AddProp(3, 2);//增加筒炮
                break;
            case 4:
                MainPlayer.It.AddMoney(200);//增加金币
                break;
            case 5:
                MainPlayer.It.AddProp(1, 5);//增加石标枪
                break;
            case 6:
                MainPlayer.It.AddProp(2, 5);//增加回旋镖
                break;
            case 7:
                MainPlayer.It.AddProp(3, 5);//增加筒炮
                break;
            case 8:
                MainPlayer.It.AddMoney(500);//增加金币
                break;
            case 9:
                MainPlayer.It.AddProp(1, 10);//增加石标枪
                break;
            case 10:
                MainPlayer.It.AddProp(2, 10);//增加回旋镖
                break;
            case 11:
                MainPlayer.It.AddProp(3, 10);//增加筒炮
                break;
            case 12:
                MainPlayer.It.AddMoney(1000);//增加金币
                break;
        }
        // Awards is indexed by WhoWin_ only in this branch, since 100 lies outside the array.
        if (LuckyMachine.WhoWin_ != 100)
        {
            //弹出UI框(告诉用户得到了什么物品)
            yield return new WaitForSeconds(2);
            ShowMessage.CreateMsgUI("恭喜你抽中" + Awards[LuckyMachine.WhoWin_]);
            ShowMessage.instance_.replayTween();
            // The button disabled in useCoin comes back only while today's spins are below the
            // daily limit. GetPlayerMsg then disables it again once Timer equals that limit.
            if (LuckyUI.Timer < Def.LuckyDayTimer)
            {
                luckyButton.isEnabled = true;
            }
            luckyInfo_.GetPlayerMsg();
        }
        else
        {
            //未抽中任何物品,显示
            yield return new WaitForSeconds(2);
            ShowMessage.CreateMsgUI("抱歉，没有抽中奖品，再接再厉哦！");
            ShowMessage.instance_.replayTween();
            if (LuckyUI.Timer < Def.LuckyDayTimer)
            {
                luckyButton.isEnabled = true;
            }
            luckyInfo_.GetPlayerMsg();

        }
    }
}
