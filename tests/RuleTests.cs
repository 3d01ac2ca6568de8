/*
 * Checks the rules beneath the end-to-end jobs. These cover MainPlayer's money, weapon, prop and
 * lucky-spin bookkeeping and what its save restores, plus the best-record rule and the lucky odds.
 * They also cover table lookups, encryption, parameter strings and window management, and the
 * failing paths of purchases, spins and the rank screen. Most tests build a player directly with
 * NewPlayer, while others boot the game with Driver and script it. Save round trips are checked by
 * pointing a second NewPlayer at the same folder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using com.obtevo;
using Octopus.Common;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules and error paths the jobs rest on.
/// </summary>
public class RuleTests
{
    /// <summary>
    /// Each call resets the engine and points persistent storage at save, so a second call with the
    /// same folder loads what the first player wrote.
    /// </summary>
    static MainPlayer NewPlayer(string save)
    {
        Engine.Reset();
        // Debug output is discarded during these tests.
        UnityEngine.Debug.Output = System.IO.TextWriter.Null;
        System.IO.Directory.CreateDirectory(save);
        Application.persistentDataPath = save;
        new GameObject("Player").AddComponent<MainPlayer>();
        return MainPlayer.Create();
    }

    [Fact]
    public void WindowTableHidesByLevelKeepsTheSpecialAndReusesCachedWindows()
    {
        // The window table keys the screens by id; AUDIO is the one marked special.
        Assert.Equal(new[] { 0, 10, 11, 12, 13, 14, 15, 16, 17, 18, 20, 50 }, UIWindow.uiValueDic_.Keys.OrderBy(k => k));
        Assert.Equal("GameControl", UIWindow.uiValueDic_[UIWindow.GAMECONTROL].uiName);
        Assert.True(UIWindow.uiValueDic_[UIWindow.AUDIO].IsSpecial);

        Driver.Boot();
        GameObject control = ManageUI.UIDic_["GameControl"].component;
        Driver.Do("click Store");
        // Opening the store hides the main control window.
        Assert.False(control.activeSelf);
        CommonMsgUI.CreateMsgUI("提示");
        // A message box opened over the store leaves the store shown.
        Assert.True(ManageUI.UIDic_["StoreUI"].component.activeSelf);

        // Reopening the cached control window returns null, yet it shows the window and hides the
        // store; an id not in the table also returns null.
        Assert.Null(ManageUI.ShowWindow(UIWindow.GAMECONTROL));
        Assert.True(control.activeSelf);
        Assert.False(ManageUI.UIDic_["StoreUI"].component.activeSelf);
        Assert.Null(ManageUI.ShowWindow(9999));

        // Showing the special AUDIO window still hides the control window.
        ManageUI.ShowWindow(UIWindow.AUDIO);
        Assert.True(ManageUI.UIDic_["AudioManager"].component.activeSelf);
        Assert.False(control.activeSelf);
    }

    [Fact]
    public void PlayerMoneyWeaponPropsAndLuckyCounts()
    {
        MainPlayer player = NewPlayer(Driver.NewFolder());

        // Spending is refused when it would go below zero. From 1000, -1001 fails and leaves 1000,
        // while -1000 succeeds and leaves 0.
        Assert.False(player.AddMoney(-1001));
        Assert.Equal(1000, player.PlayerMoney);
        Assert.True(player.AddMoney(-1000));
        Assert.Equal(0, player.PlayerMoney);

        // Levels only go up and never past Def.MaxMainWeaponLevel: 3 then 2 stays at 3, and max+1
        // is ignored.
        player.SetMainWeapon(3);
        player.SetMainWeapon(2);
        player.SetMainWeapon(Def.MaxMainWeaponLevel + 1);
        Assert.Equal(3, player.MainWeaponLevel);
        player.SetMainWeapon(Def.MaxMainWeaponLevel);
        Assert.Equal(Def.MaxMainWeaponLevel, player.MainWeaponLevel);

        // Counts change by the delta: prop 1 goes from 10 to 9, unknown prop 7 is created with 2,
        // and a prop never added reads 0.
        player.AddProp(1, -1);
        player.AddProp(7, 2);
        Assert.Equal(9, player.GetPropCount(1));
        Assert.Equal(2, player.GetPropCount(7));
        Assert.Equal(0, player.GetPropCount(8));

        // The two extra calls show that the daily spin count stops at Def.LuckyDayTimer.
        for (int i = 0; i < Def.LuckyDayTimer + 2; i++)
        {
            player.AddTodayLuckyTimer();
        }
        Assert.Equal(Def.LuckyDayTimer, player.TodayTimer);
        player.ResetLuckyTimer();
        Assert.Equal(0, player.TodayTimer);
    }

    [Fact]
    public void PlayerAccountPropsAndSettingsAreReadBackFieldByField()
    {
        string save = Driver.NewFolder();
        MainPlayer player = NewPlayer(save);
        // Each field is moved off its default so the reload below can tell saved values from fresh
        // ones.
        player.AddMoney(234);
        player.SetMainWeapon(4);
        player.UpdateLuckyTime();
        player.AddTodayLuckyTimer();
        player.AddTodayLuckyTimer();
        player.CurLevel = 3;
        player.DeadDuckCount = 17;
        // Records day 3 with 17 feathers as the best.
        player.IsMaxDay(3, 17);
        player.IsFirstGame = false;
        player.NickName = "鸭王 01";
        player.AddProp(2, 5);
        player.isEffectOn = false;
        int luckyTime = player.LuckyTime;

        // Same folder, so this player loads the first player's save.
        MainPlayer read = NewPlayer(save);
        // The balance is 1000 plus 234; the prop 2 count checked further down is 10 plus 5.
        Assert.Equal(1234, read.PlayerMoney);
        Assert.Equal(4, read.MainWeaponLevel);
        Assert.Equal(luckyTime, read.LuckyTime);
        Assert.Equal(2, read.TodayTimer);
        Assert.Equal(3, read.MaxDay);
        Assert.Equal(17, read.MaxFeather);
        Assert.False(read.IsFirstGame);
        Assert.Equal("鸭王 01", read.NickName);
        Assert.Equal(15, read.GetPropCount(2));
        // Music was left at its default, which is on.
        Assert.True(read.isBgMusicOn);
        Assert.False(read.isEffectOn);
    }

    [Fact]
    public void BestRecordNeedsAHigherDayOrMoreFeathersOnTheSameDay()
    {
        MainPlayer player = NewPlayer(Driver.NewFolder());
        // IsMaxDay returns true and stores a new best only for a higher day, or for the same day
        // with more feathers.
        player.CurLevel = 2;
        player.DeadDuckCount = 10;
        Assert.True(player.IsMaxDay(2, 10));
        // A lower day loses even with more feathers, and an exact tie is not a new best.
        Assert.False(player.IsMaxDay(1, 50));
        Assert.False(player.IsMaxDay(2, 10));
        player.DeadDuckCount = 11;
        Assert.True(player.IsMaxDay(2, 11));
        Assert.Equal(11, player.MaxFeather);
        player.CurLevel = 3;
        player.DeadDuckCount = 1;
        // A higher day wins even with fewer feathers and replaces the stored count, so 11 becomes
        // 1.
        Assert.True(player.IsMaxDay(3, 1));
        Assert.Equal(3, player.MaxDay);
        Assert.Equal(1, player.MaxFeather);
    }

    [Fact]
    public void LuckyOddsMapRollsToPrizes()
    {
        // The private roll-to-prize mapping is called by reflection for every roll from 0 to 99,
        // so each count below is a percentage.
        MethodInfo luckyThing = typeof(AwardManager).GetMethod("luckyThing", BindingFlags.NonPublic | BindingFlags.Instance);
        AwardManager award = new GameObject("Award").AddComponent<AwardManager>();
        Dictionary<int, int> odds = Enumerable.Range(0, 100).GroupBy(r => (int)luckyThing.Invoke(award, new object[] { r })).ToDictionary(g => g.Key, g => g.Count());

        // Prize 0 takes 1 roll, the next four 11 each, the middle four 7 each and the top four 4,
        // 5, 4 and 4. Together with the 10 rolls for 100 (no prize), they sum to 100.
        int[] expected = { 1, 11, 11, 11, 11, 7, 7, 7, 7, 4, 5, 4, 4 };
        for (int prize = 0; prize < expected.Length; prize++)
        {
            Assert.Equal(expected[prize], odds[prize]);
        }
        Assert.Equal(10, odds[100]);
        // Awards holds one entry per prize index.
        Assert.Equal(award.Awards.Length, expected.Length);
    }

    [Fact]
    public void LuckyPriceStepsUpEachSpinOfTheDayAndStopsAtTheLimit()
    {
        Driver.Boot();
        // The first spin, which is free, is used up before pricing is checked.
        Driver.Do("click Lucky", "click Spin", "wait 4.5");
        // Prices after the free spin; the list has four entries, so the loop needs
        // Def.LuckyDayTimer to be at most 5.
        int[] prices = { 300, 500, 800, 1000 };
        for (int spins = 1; spins < Def.LuckyDayTimer; spins++)
        {
            // Topping up each time keeps the price, not the balance, under test.
            MainPlayer.It.AddMoney(5000);
            Assert.Equal(prices[spins - 1], LuckyUI.UseMoney);
            Assert.Equal(prices[spins - 1] + "金", Driver.Text("SpinLabel"));
            int money = MainPlayer.It.PlayerMoney;
            Driver.Do("click Spin");
            Assert.Equal(money - prices[spins - 1], MainPlayer.It.PlayerMoney);
            Driver.Do("wait 4.5");
            // Every spin ends with either a win message or a miss message.
            Assert.Matches("^(恭喜你抽中|抱歉，没有抽中)", Driver.Text("mainLabel"));
        }
        Assert.Equal(Def.LuckyDayTimer, MainPlayer.It.TodayTimer);
        // Once the day's limit is reached, the spin button is disabled.
        Assert.False(Host.Program.Find("Spin").GetComponent<UIButton>().isEnabled);
    }

    [Fact]
    public void TooFewCoinsBuyNothingAndOfferTheCoinPacks()
    {
        Driver.Boot();
        // 1000 less 900 leaves 100, too little for the axe upgrade, so nothing changes.
        MainPlayer.It.AddMoney(-900);
        Driver.Do("click Store", "click GoodCard(Clone) 1", "click ConfirmOK", "wait 0.2");
        Assert.Equal(100, MainPlayer.It.PlayerMoney);
        Assert.Equal(1, MainPlayer.It.MainWeaponLevel);
        Assert.Equal("抱歉，钱不够了！", Driver.Text("contentoneLabel"));
        Driver.Do("click MsgOK");
        // Confirming the shortage message switches the store to the coin packs.
        Assert.True(Driver.Visible("CoinCard(Clone)"));

        Driver.Do("click Return", "click Lucky", "click Spin", "wait 4.5");
        // Leaves exactly one coin short of the current price; the refused spin takes no money and
        // is not counted.
        MainPlayer.It.AddMoney(LuckyUI.UseMoney - 1 - MainPlayer.It.PlayerMoney);
        Driver.Do("click Spin");
        Assert.Equal(LuckyUI.UseMoney - 1, MainPlayer.It.PlayerMoney);
        Assert.Equal(1, MainPlayer.It.TodayTimer);
        Assert.Equal("抱歉，钱不够了！", Driver.Text("contentoneLabel"));
    }

    [Fact]
    public void AxeUpgradeRaisesTheLevelAndShowsTheNextPrice()
    {
        Driver.Boot();
        Driver.Do("click Store", "click GoodCard(Clone) 1", "click ConfirmOK");
        Assert.Equal(2, MainPlayer.It.MainWeaponLevel);
        // The upgrade costs the price in shop row 1, and the card then shows the price from row 2.
        Assert.Equal(1000 - Global.shop.GetReference(1).Price, MainPlayer.It.PlayerMoney);
        Assert.Equal(Global.shop.GetReference(2).Price.ToString(), Driver.Text("ItemPrice"));

        // From one level below the maximum, one more purchase reaches it.
        MainPlayer.It.SetMainWeapon(Def.MaxMainWeaponLevel - 1);
        MainPlayer.It.AddMoney(1000);
        Driver.Do("click GoodCard(Clone) 1", "click ConfirmOK", "wait 0.2");
        Assert.Equal(Def.MaxMainWeaponLevel, MainPlayer.It.MainWeaponLevel);
        Assert.Equal("石镖枪 x5", Driver.Text("ItemLable"));
    }

    [Fact]
    public void TableLookupsAreByOneBasedIdAndNullOutside()
    {
        // A manager with nothing loaded returns null and a count of 0.
        Assert.Null(new DuckReferenceManager().GetReference(1));
        Assert.Equal(0, new DuckReferenceManager().Count());

        Driver.Boot();
        int count = Global.path.Count();
        Assert.Equal(count, Global.path.GetReferenceList().Count);
        // IDs run from 1 to Count: GetReference(count) returns the last row, while 0 and count+1
        // return null.
        Assert.Equal(count, Global.path.GetReference(count).ID);
        Assert.Null(Global.path.GetReference(0));
        Assert.Null(Global.path.GetReference(count + 1));
        Assert.Equal(3, Global.duck.Count());
        Assert.Equal(6, Global.obstacle.GetReference(6).ID);
    }

    [Fact]
    public void SaveLinesAndParamStringsRoundTrip()
    {
        string text = "金币\n1000 | (n)";
        string line = CryptoAsset.EncryptString("KEY_HERE", text);
        // The result holds no newline, so it fits on one line of a save file.
        Assert.DoesNotContain('\n', line);
        Assert.Equal(text, CryptoAsset.DecryptString("KEY_HERE", line));
        // Encrypting the same text twice gives different output, yet each result decrypts back to
        // the original.
        Assert.NotEqual(line, CryptoAsset.EncryptString("KEY_HERE", text));
        Assert.Equal("", CryptoAsset.DecryptString("KEY_HERE", CryptoAsset.EncryptString("KEY_HERE", "")));

        Application.persistentDataPath = Driver.NewFolder();
        System.IO.Directory.CreateDirectory(Application.persistentDataPath);
        // A missing XML file reads as null. A written map of file names to numbers reads back
        // equal, including paths and non-ASCII names.
        Assert.Null(LoadTextInMobile.LoadXML("Versions.xml"));
        Dictionary<string, int> files = new Dictionary<string, int> { { "a/b.txt", 3 }, { "界面.png", 12 } };
        LoadTextInMobile.CreateXML("Versions.xml", files);
        Assert.Equal(files, LoadTextInMobile.LoadXML("Versions.xml"));

        // Each argument becomes one '|'-separated segment, with null written as (n) and empty as
        // (z). No arguments give an empty string, which parses to an empty list, and malformed
        // input throws FormatException.
        Assert.Equal("YQ==|(n)|(z)", PlatformUtils.CreateParamString("a", null, ""));
        Assert.Equal("", PlatformUtils.CreateParamString());
        Assert.Empty(PlatformUtils.ParseParamString(""));
        Assert.Throws<FormatException>(() => PlatformUtils.ParseParamString("not base64!"));
    }

    [Fact]
    public void RankWithoutServerSaysThereIsNoNetwork()
    {
        Driver.Boot();
        Driver.Do("click Rank", "wait 0.2");
        // Without a server URL, the rank screen shows the no-network message and lists no players.
        Assert.Equal("对不起，您当前无网络连接，无法刷新排行榜", Driver.Text("mainLabel"));
        Assert.False(Driver.Visible("playerName"));
    }

    [Fact]
    public void EscapedDuckBreaksTheComboAndComboRewardsGoToTheGame()
    {
        Driver.Boot();
        Driver.Do("click Start", "wait 1");
        // The combo is set by hand so the reward can be checked without shooting.
        MainPlayer.It.CombosNow = 2;
        GameUI.instance_.CreateComboReward(1);
        PropRewardReference reward = Global.propreward.GetReference(1);
        // The reward is added on top of the starting 10 and is also recorded in this game's
        // Combo_Reward.
        Assert.Equal(10 + reward.PropCount, MainPlayer.It.GetPropCount(reward.ProID));
        Assert.Equal(reward.PropCount, MainPlayer.It.Combo_Reward[reward.ProID]);
        Assert.True(Driver.Visible("ComboReward(Clone)"));
        // The flying icon is gone within three seconds, and the prop label shows the new count.
        Driver.Do("wait 3");
        Assert.False(Driver.Visible("ComboReward(Clone)"));
        Assert.Equal("X" + MainPlayer.It.GetPropCount(1), Driver.Text("shibiaoqiangLabel"));

        // Waits up to 200 steps of 0.1 s for a duck to escape and the log to report the combo
        // broken.
        for (int i = 0; i < 200 && !Driver.Log.ToString().Contains("combos: shutdown"); i++)
        {
            Driver.Do("wait 0.1");
        }
        Assert.Equal(0, MainPlayer.It.CombosNow);
        Assert.Equal("X0", Driver.Text("Combo"));
    }

    [Fact]
    public void AxeVolleysStopAtTheCooldownAndAtTheDaysAmmo()
    {
        Driver.Boot();
        Driver.Do("click Start", "wait 1");
        EquipReference equip = Global.equip.GetReference(1);
        int ammo = Global.pass.GetReference(1).MainShootCount;
        // ContinueCount + 1 taps fire only ContinueCount axes; the extra tap falls within the
        // cooldown.
        for (int i = 0; i <= equip.ContinueCount; i++)
        {
            Driver.Do("tap 900 600");
        }
        Assert.Equal("X" + (ammo - equip.ContinueCount), Driver.Text("futouLabel"));
        // After WaitTime, one more tap fires.
        Driver.Do("wait " + equip.WaitTime, "tap 900 600");
        Assert.Equal("X" + (ammo - equip.ContinueCount - 1), Driver.Text("futouLabel"));

        // With one axe left, the first tap uses it and the second finds none, which logs the
        // out-of-ammo message.
        GameUI.instance_.weaponObj_.SetBulletCount(1);
        Driver.Do("wait " + equip.WaitTime, "tap 900 600", "wait " + equip.WaitTime, "tap 900 600");
        Assert.Equal("X0", Driver.Text("futouLabel"));
        Assert.Contains("子弹已经用完了", Driver.Log.ToString());
    }
}
