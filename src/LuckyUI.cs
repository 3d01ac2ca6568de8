/*
 * Keeps the lucky-wheel window's state, refreshed from MainPlayer by GetPlayerMsg: today's spin
 * count in static Timer, the free-spin flag, and a paid spin's price in static UseMoney. FreeLucky
 * compares today's day number with the player's LuckyTime to grant a free spin on a new day.
 * Otherwise it prices the next spin by Timer.
 */
using UnityEngine;
using System.Collections.Generic;
using com.obtevo;

public class LuckyUI : SqComponent
{

    public UILabel coin_label_;
    public UILabel button_Label_;

    //免费抽奖开关
    public bool FreeSwitch = true;

    public static int Timer;


    //金币抽奖的用金币数量
    public static int UseMoney;

    public UIButton luckyButton;


    public static LuckyUI instance_ = null;
    private void Awake()
    {
        instance_ = this;
    }
    // Use this for initialization
    void Start()
    {
        Timer = MainPlayer.It.TodayTimer;
        GetPlayerMsg();
        if (!FreeSwitch)
        {
            FreeLucky();
        }

    }



    //打开转盘抽奖
    public static void OpenLuckyUI()
    {
        // ShowWindowUI is reached through the class; the window contents are refreshed only if an
        // instance already exists.
        LuckyUI.ShowWindowUI(UIWindow.LUCKYUI);
        if (instance_ != null)
        {
            instance_.GetPlayerMsg();
        }
    }

    //获取转盘UI内金币
    public void GetPlayerMsg()
    {
        // Timer is reloaded first, then FreeLucky may reset it or price the next spin by it, and
        // only then is the daily limit checked.
        Timer = MainPlayer.It.TodayTimer;
        FreeLucky();

        if (Timer == Def.LuckyDayTimer)
        {
            luckyButton.isEnabled = false;
        }
        Debug.Log("抽奖次数为" + Timer);
        coin_label_.text = (MainPlayer.It.PlayerMoney + string.Empty);
    }

    //时间限制免费的功能
    void FreeLucky()
    {
        Debug.Log(System.DateTime.Now.Day + "系统当前时间");
        System.DateTime now = System.DateTime.Now;
        // Whole days since 1970-01-01 in local time give a day number; any value above LuckyTime
        // counts as a new day.
        System.TimeSpan ts2 = now - System.Convert.ToDateTime("1970-01-01 00:00:00");
        int currentday = ts2.Days;
        //大概到第二天就可以免费了
        if (currentday - MainPlayer.It.LuckyTime > 0)
        {
            button_Label_.text = "免费";
            FreeSwitch = true;
            // A new day resets both the local and the saved spin counts and re-enables the button.
            Timer = 0;
            MainPlayer.It.ResetLuckyTimer();
            luckyButton.isEnabled = true;
        }
        else
        {
            FreeSwitch = false;
            // The price rises with spins already used: Timer 1 → 300, 2 → 500, 3 → 800, 4 → 1000.
            // Any other value leaves UseMoney and the label unchanged.
            switch (Timer)
            {
                case 1:
                    button_Label_.text = "300金";
                    UseMoney = 300;
                    break;
                case 2:
                    button_Label_.text = "500金";
                    UseMoney = 500;
                    break;
                case 3:
                    button_Label_.text = "800金";
                    UseMoney = 800;
                    break;

                case 4:
                    button_Label_.text = "1000金";
                    UseMoney = 1000;
                    break;
            }
        }
    }

    //返回游戏
    public void OnReturnGameFace()
    {
        GameFace.instance_.UpdateCoin();
    }



    public void OnReture()
    {
        //返回游戏界面
        HideWindow();
        LuckyUI.ShowWindowUI(UIWindow.GAMECONTROL);
    }


}
