/*
 * Drives the main menu screen. It registers itself as the static instance, shows the coin count,
 * routes the menu buttons to other screens, and plays GameTween_ forward to start a game or in
 * reverse to return home. The isreverse flag links the two: OnStartClickEvent clears it,
 * OnHomeClickEvent sets it, and StartGame does nothing while it is set. The pause and focus
 * callbacks share isPause. On regaining focus mid-game while not paused, the menu is repositioned
 * by PushMenuUp.
 */
using UnityEngine;
using System.Collections;
using com.obtevo;

public class GameFace : SqComponent
{
    public static GameFace instance_ = null;
    public TweenPosition GameTween_;
    private bool isreverse = false;
    public UILabel coinLabel_;
    public GameObject startBtn;
    public UIAnchor BgChild_;
    private bool isPause  ;
    private bool isFocus ;
    private bool isResume ;

    public GameUI gameUI;
    public SettleAccounts accounts;

    void Awake()
    {
        Debug.Log("GameFace Awake");
        // Whichever GameFace wakes last becomes the static instance.
        instance_ = this;
    }

	void Start ()
    {
        Debug.Log("GameFace Start");
        UpdateCoin();
        isPause = false;
        isFocus = false;
        isResume = false;
	}

    void OnApplicationPause(bool pauseStatus)
    {
        Debug.Log("Gameface OnApplicationPause  " + isPause + "  " + isFocus + "   " + pauseStatus);
        // Stored so that OnApplicationFocus can skip repositioning while the application is
        // paused.
        isPause = pauseStatus;
    }

    void OnApplicationFocus(bool focus)
    {
        Debug.Log("Gameface OnApplicationFocus  " + isPause + "  " + isFocus + "  " + focus + "   " + MainPlayer.It.IsGameOver);
        isFocus = focus;
        // On focus gain outside a pause and mid-game, the menu is moved to the centre and then
        // pushed back up by PushMenuUp.
        if (!isPause && focus && !MainPlayer.It.IsGameOver)
        {
            Debug.Log("Gameface OnApplicationFocus  resume");
            Debug.Log("Gameface" + this.transform.localPosition.x + "  " + this.transform.localPosition.y);
            this.transform.localPosition = new Vector3(0.0f,0.0f,0.0f);
            StartCoroutine("PushMenuUp");
        }
    }

    IEnumerator PushMenuUp()
    {
        // The move waits for the end of the current frame, so the centred position set by the
        // focus handler is replaced only after that frame. The position is written again after the
        // 0.6 s wait, and only then is the start button shown again.
        yield return new WaitForEndOfFrame();
        startBtn.SetActive(false);
        this.transform.localPosition = new Vector3(0.0f, 640.0f, 0.0f);
        yield return new WaitForSeconds(0.6f);
        this.transform.localPosition = new Vector3(0.0f, 640.0f, 0.0f);
        isResume = true;
        startBtn.SetActive(true);
    }

    public static void OpenGamefight()
    {
        ShowWindowUI(UIWindow.GAMEUI);
    }

    /// <summary>
    /// 刷新金币显示
    /// </summary>
    public void UpdateCoin()
    {
        Debug.Log("调用主界面刷新.......................................");
        // Shows the money with an "X" prefix, for example "X250".
        coinLabel_.text = "X" + MainPlayer.It.PlayerMoney;
        // Every coin refresh also starts the main-theme music, including the one made when
        // returning home.
        AudioManage.PlayBgMusic(AudioManage.MusicType.maintheme);
    }

    /// <summary>
    /// 商店按钮
    /// </summary>
    public void OnStoreClickEvent()
    {
        StoreUI.OpenStoreUI();
    }

    /// <summary>
    /// 排行榜按钮
    /// </summary>
    public void OnRankClickEvent()
    {
        RankUI.OpenRankUI();
    }

    /// <summary>
    /// 设置界面
    /// </summary>
    public void OnSetClickEvent()
    {
        SetUI.OpenSetUI();
    }

    /// <summary>
    /// 幸运界面
    /// </summary>
    public void OnLuckyClickEvent()
    {
        LuckyUI.OpenLuckyUI();
    }

    public void OnShareClickEvent()
    {

    }

    /// <summary>
    /// 帮助界面
    /// </summary>
    public void OnHelpClickEvent()
    {
        HelpUI.OpenHelpUI();
        Debug.Log("点击帮助时间");
    }

    /// <summary>
    /// 更多
    /// </summary>
    public void OnMoreClickEvent()
    {
        IapExtension.ShopChargeManager.Instance.MoreGame();
        Debug.Log("点击更多");
    }

    /// <summary>
    /// 关于
    /// </summary>
    public void OnAboutClickEvent()
    {
        ShowWindowUI(UIWindow.ABOUTUI);
    }

    /// <summary>
    /// 退出游戏
    /// </summary>
    public void OnExitClickEvent()
    {
        Octopus.Android.Egame.EgameAndroid.Instance.ExitGame();
    }

    /// <summary>
    /// 开始游戏
    /// </summary>
    public void OnStartClickEvent()
    {
        // Clearing the flag lets the next StartGame call go through.
        isreverse = false;
        GameUI.InitInterface();
        if (SettleAccounts.instance_)
        {
            SettleAccounts.instance_.ReStart();
            Debug.Log("gameface SettleAccounts true");
        }
        // Sets IsGameOver to true. The duck classes in this program destroy themselves on their
        // next FixedUpdate while it is true, and the focus handler skips repositioning.
        MainPlayer.It.IsGameOver = true;
        Debug.Log("gameface IsGameOver" + MainPlayer.It.IsGameOver);
        // A disabled tween is played forward. An already enabled one is only set enabled again.
        if (!GameTween_.enabled)
        {
            Debug.Log("gameface 按顺序执行动画");
            GameTween_.PlayForward();
            Debug.Log("按顺序执行动画");
        }
        else
        {
            Debug.Log("gameface 首次执行动画");
            GameTween_.enabled = true;
            Debug.Log("首次执行动画");
        }
    }
    public void StartGame()
    {
        Debug.Log(">>>>>> Start Game");
        // After OnHomeClickEvent and before the next OnStartClickEvent, the call is ignored.
        if (isreverse)
            return;

        Debug.Log("gameface StartGame GameUI.instance_");
        if (GameUI.instance_)
        {
            GameUI.instance_.StartGame();
        }
    }

    public void OnHomeClickEvent()
    {
        isreverse = true;
        // Reverses the menu tween and sets isreverse so that StartGame is blocked.
        GameTween_.PlayReverse();
        UpdateCoin();
    }
}
