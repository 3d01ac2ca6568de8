/*
 * Fills and clears the end-of-round results panel. Awake stores the live component in the static
 * instance_, so SetAccount works only after the panel has been active once; in Unity, Awake does
 * not run on an object that starts inactive. Open reaches the panel through
 * GameFace.instance_.accounts, not instance_. SetAccount writes each count as "X"+n and the stage
 * as "第"+n+"天", then passes stage and duck to MainPlayer.It.IsMaxDay. ReStart blanks every label
 * and hides the panel.
 */
using UnityEngine;

/// <summary>
/// 结算界面：本局获得的金币、羽毛、天数和三种连击奖励，并记录最好成绩。
/// Its buttons are wired in the scene: Home to GameFace.OnHomeClickEvent, again to
/// GameFace.OnStartClickEvent.
/// </summary>
public class SettleAccounts : MonoBehaviour
{
    public static SettleAccounts instance_ = null;

    public UILabel moneyLabel_;     //金币
    public UILabel duckLabel_;      //羽毛
    public UILabel stageLabel_;     //天数
    public UILabel[] comboLabel_;   //连击奖励 石标枪、回旋镖、食人花

    void Awake()
    {
        instance_ = this;
    }

    //打开或关闭结算界面
    public static void Open(bool isOpen)
    {
        GameFace.instance_.accounts.gameObject.SetActive(isOpen);
    }

    //填写结算数据
    public static void SetAccount(int money, int duck, int stage, int combo1, int combo2, int combo3)
    {
        instance_.moneyLabel_.text = "X" + money;
        instance_.duckLabel_.text = "X" + duck;
        instance_.stageLabel_.text = "第" + stage + "天";
        // comboLabel_ needs at least three entries, or these lines throw IndexOutOfRangeException
        // before IsMaxDay is reached.
        instance_.comboLabel_[0].text = "X" + combo1;
        instance_.comboLabel_[1].text = "X" + combo2;
        instance_.comboLabel_[2].text = "X" + combo3;
        MainPlayer.It.IsMaxDay(stage, duck);
    }

    //重新开始：清空并隐藏
    public void ReStart()
    {
        moneyLabel_.text = string.Empty;
        duckLabel_.text = string.Empty;
        stageLabel_.text = string.Empty;
        for (int i = 0; i < comboLabel_.Length; i++)
        {
            comboLabel_[i].text = string.Empty;
        }
        gameObject.SetActive(false);
    }
}
