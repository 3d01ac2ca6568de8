/*
 * End-to-end checks that boot the game through Driver and feed it typed commands such as click,
 * tap, drag, key and wait. They then read back labels, visibility, the log, saved files and
 * MainPlayer.It. The RankServer fixture is created once for the class and shared, giving a live
 * URL for the rank screen and HTTP calls; tests that pass no URL run offline. Driver.Boot starts
 * from a fresh account unless it is given Driver.Save, which reloads the saved state.
 */
using System.Collections;
using System.Linq;
using Octopus.Android.Egame;
using Octopus.Common;
using UnityEngine;
using Xunit;

/// <summary>
/// One test a job, each driven from the start through the host's scene and typed commands.
/// </summary>
public class JobTests : IClassFixture<RankServer>
{
    readonly RankServer server_;

    public JobTests(RankServer server)
    {
        server_ = server;
    }

    [Fact]
    public void BootOpensTheMenuWithTheNewAccount()
    {
        Driver.Boot();

        // A fresh account starts with 1000 coins and 10 each of props 1 to 3, as the label and
        // both save files show.
        Assert.Equal("X1000", Driver.Text("MenuCoin"));
        Assert.Equal(new[] { "1000", "1", "0", "0", "0", "0", "1", "" }, LoadTextInMobile.LoadFile("AcountData.txt").Cast<string>());
        Assert.Equal(new[] { "1,10", "2,10", "3,10" }, LoadTextInMobile.LoadFile("PropData.txt").Cast<string>());
        Assert.Equal(8, Global.equip.Count());
        // Each PropReward row must have exactly one ComboToID entry.
        Assert.Equal(Global.propreward.Count(), MainPlayer.It.ComboToID.Count);
    }

    [Fact]
    public void MenuWindowsReturnAndQuit()
    {
        Driver.Boot();

        Driver.Do("click Help");
        Assert.True(Driver.Visible("HelpText"));
        Assert.False(Driver.Visible("Start"));
        // Return from Help and from About brings the menu back; More only writes to the log and
        // leaves the menu shown.
        Driver.Do("click Return", "click About");
        Assert.True(Driver.Visible("AboutText"));
        Driver.Do("click Return", "click More");
        Assert.True(Driver.Visible("Start"));
        Assert.Contains("more-games page", Driver.Log.ToString());

        // Escape pauses by setting timeScale to 0 behind the quit prompt; Cancel restores it to 1
        // without quitting.
        Driver.Do("key Escape");
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Driver.Visible("QuitText"));
        Driver.Do("click Cancel");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Driver.Visible("QuitText"));
        Assert.False(Application.quitRequested);

        Driver.Do("click Exit");
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void StoreSellsGoodsForCoinsAndCoinPacksOnlyWhenPaid()
    {
        Driver.Boot();

        // The second card costs 300: coins drop from 1000 to 700 and prop 1 rises from 10 to 15.
        // The wait lets the message label update.
        Driver.Do("click Store", "click GoodCard(Clone) 2", "click ConfirmOK", "wait 0.2");
        Assert.Equal(700, MainPlayer.It.PlayerMoney);
        Assert.Equal(15, MainPlayer.It.GetPropCount(1));
        Assert.Equal("您已成功购买石镖枪 x5！", Driver.Text("mainLabel"));
        Assert.Equal("700", Driver.Text("coin_label"));
        Assert.Equal("X15", Driver.Text("shibiaoqiang_label"));

        Driver.Do("click CoinsTab", "click CoinCard(Clone) 1");
        Assert.Equal("您即将购买金币", Driver.Text("contentoneLabel"));
        Driver.Do("click MsgOK");
        Assert.Equal(700, MainPlayer.It.PlayerMoney);
        // The first confirmation starts billing, which reports failure here, so coins stay at 700.
        Assert.Contains("HandleOnBillingFinishEvent falseTOOL1", Driver.Log.ToString());
        Host.Program.Find("CoinCard(Clone)").SendMessage("PayCall", "支付取消");
        Driver.Do("click MsgOK");
        // Splitting the log on the request text and skipping the first piece leaves one piece per
        // request, so exactly one purchase request was sent across both confirmations.
        Assert.Single(Driver.Log.ToString().Split("BuyProduct TOOL1").Skip(1));

        // Only a successful billing result pays out: 700 plus 2000 gives 2700, and rebooting from
        // the save keeps that amount.
        EgameAndroid.Instance.FinishBilling(true, "TOOL1");
        Assert.Equal(2700, MainPlayer.It.PlayerMoney);
        Assert.Equal("2700", Driver.Text("coin_label"));

        Driver.Boot(Driver.Save);
        Assert.Equal("X2700", Driver.Text("MenuCoin"));
    }

    [Fact]
    public void LuckySpinGrantsItsPrize()
    {
        Driver.Boot();
        Driver.Do("click Lucky");
        Assert.Equal("免费", Driver.Text("SpinLabel"));
        // Snapshot in the order axe level, props 1 to 3, coins, which matches the kind index
        // computed below.
        int[] before = { MainPlayer.It.MainWeaponLevel, MainPlayer.It.GetPropCount(1), MainPlayer.It.GetPropCount(2), MainPlayer.It.GetPropCount(3), MainPlayer.It.PlayerMoney };

        Driver.Do("click Spin");
        int prize = LuckyMachine.WhoWin_;
        // The wait covers the spin animation, after which the prize is granted.
        Driver.Do("wait 4.5");

        // Prize n: 0 the axe level, then 石标枪, 回旋镖, 筒炮, coins in turn by 2, 5, 10 and 200, 500, 1000.
        int[] after = { MainPlayer.It.MainWeaponLevel, MainPlayer.It.GetPropCount(1), MainPlayer.It.GetPropCount(2), MainPlayer.It.GetPropCount(3), MainPlayer.It.PlayerMoney };
        int[] amount = { 1, 2, 2, 2, 200, 5, 5, 5, 500, 10, 10, 10, 1000 };
        for (int i = 0; i < 5; i++)
        {
            // 100 means no prize and 0 is the axe; the other prizes cycle through props 1 to 3 and
            // then coins. Prize 6 gives (6-1)%4+1 = 2, so prop 2 rises by amount[6] = 5; prize 4
            // gives kind 4, so coins rise by 200.
            int kind = prize == 100 ? -1 : prize == 0 ? 0 : (prize - 1) % 4 + 1;
            Assert.Equal(before[i] + (kind == i ? amount[prize] : 0), after[i]);
        }
        Assert.Equal(1, MainPlayer.It.TodayTimer);
        // After the free spin, the next spin costs 300.
        Assert.Equal("300金", Driver.Text("SpinLabel"));
    }

    [Fact]
    public void SettingsTogglePersists()
    {
        Driver.Boot();
        Driver.Do("click Set", "click Music");
        Assert.False(MainPlayer.It.isBgMusicOn);
        Assert.False(AudioManage.Instance_.AudioSource_.enabled);

        Driver.Boot(Driver.Save);
        Driver.Do("click Set");
        // After a reboot, Music stays off while Effect keeps its default of on.
        Assert.False(Host.Program.Find("Music").GetComponent<UIToggle>().value);
        Assert.True(Host.Program.Find("Effect").GetComponent<UIToggle>().value);
    }

    [Fact]
    public void RankListsTheServersPlayersInOrder()
    {
        Driver.Boot(null, server_.Url);
        Driver.Do("click Rank", "wait 0.2");

        // Rows are read by index 1 to 5 and must come back in the server's order.
        string[] names = Enumerable.Range(1, 5).Select(n => Driver.Text("playerName", n)).ToArray();
        Assert.Equal(new[] { "神射手", "Axe_Master", "猎鸭小王", "小明", "Hunter_Lee" }, names);
        Assert.Equal("第9天", Driver.Text("dayNum"));
        Assert.False(Driver.Visible("Waiting"));
    }

    [Fact]
    public void GamePlayedToItsResultsSavesTheBest()
    {
        Driver.Boot();
        Driver.Do("click Start", "wait 1", "tap 700 450", "drag -200");
        // Waits up to 300 one-second steps for the results money label; the game must be over by
        // then.
        for (int i = 0; i < 300 && !Driver.Visible("moneyLabel"); i++)
        {
            Driver.Do("wait 1");
        }

        Assert.True(MainPlayer.It.IsGameOver);
        Assert.Equal("X" + MainPlayer.It.RewardMoney, Driver.Text("moneyLabel"));
        Assert.Equal("第" + MainPlayer.It.CurLevel + "天", Driver.Text("stageLabel"));
        ArrayList account = LoadTextInMobile.LoadFile("AcountData.txt");
        // Entries 4 and 5 of the account save hold the day and the feather count just reached.
        Assert.Equal(MainPlayer.It.CurLevel.ToString(), account[4]);
        Assert.Equal(MainPlayer.It.DeadDuckCount.ToString(), account[5]);

        Driver.Do("click Home", "wait 1");
        Assert.True(Driver.Visible("Start"));
    }

    [Fact]
    public void LibraryCalls()
    {
        Driver.Boot();

        LoadTextInMobile.CreateFile("Note.txt", new[] { "一行", "two" });
        Assert.Equal(new[] { "一行", "two" }, LoadTextInMobile.LoadFile("Note.txt").Cast<string>());
        LoadTextInMobile.DeleteFile("Note.txt");
        // Loading a deleted file returns null rather than throwing.
        Assert.Null(LoadTextInMobile.LoadFile("Note.txt"));

        // Null and empty strings survive the round trip as distinct values, and so does non-ASCII
        // text.
        Assert.Equal(new[] { "a", null, "", "中" }, PlatformUtils.ParseParamString(PlatformUtils.CreateParamString("a", null, "", "中")));

        // No assertion follows; the load only has to complete without throwing.
        new ConfigOperator().LoadConfigManager<BubbleReferenceManager>(Application.streamingAssetsPath + "/Bubble.json");
        string first = null, got = null;
        HttpMsg.SendMsgByGet(server_.Url, json => first = json);
        // The second callback turns a repeated call into "twice", so the check below also proves
        // it ran only once.
        HttpMsg.SendMsgByGet(server_.Url, json => got = got == null ? json : "twice");
        Driver.Do("wait 0.1");
        Assert.Contains("data == {", Driver.Log.ToString());
        Assert.Contains("\"playerArr\"", first);
        Assert.Contains("\"playerArr\"", got);

        Log.SetText("x");
        Log.AddText("y");
        // The content field is private, so it is read by reflection; SetText followed by AddText
        // leaves "xy\n".
        Assert.Equal("xy\n", typeof(Log).GetField("content", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(Log.It));
    }
}
