/*
 * A settings window with music and sound-effect toggles. OnEnable copies MainPlayer's flags into
 * the toggles each time the window opens. Clicking a toggle forwards its current value to
 * AudioManage. SetSetting assigns both toggles directly, and OnReture goes back to the
 * game-control window.
 */
using UnityEngine;
using com.obtevo;

/// <summary>
/// 创建时间：2017-5-3
/// 功能：设置背景音乐和音效
/// 修改记录：
/// </summary>
public class SetUI : SqComponent
{
    public UIToggle musicToggle_;   //音乐音效开关
    public UIToggle effectToggle_;

    void Start ()
    {

	}

    /// <summary>
    /// OnEnable runs every time the window becomes active, so the toggles always start from the
    /// player's current flags rather than from whatever they last showed.
    /// </summary>
    void OnEnable()
    {
        if(MainPlayer.It.isBgMusicOn)
        {
            musicToggle_.value = true;
        }
        else
        {
            musicToggle_.value = false;
        }

        if(MainPlayer.It.isEffectOn)
        {
            effectToggle_.value = true;
        }
        else
        {
            effectToggle_.value = false;
        }
    }


    //打开菜单栏
    public static void OpenSetUI()
    {
        ShowWindowUI(UIWindow.SETUI);
    }

    //背景音乐：单击事件
    public void OnMusicClickEvent()
    {
        // The handler acts on the toggle's value as it stands when the click event runs: true
        // turns background music on and false turns it off.
        if(musicToggle_.value)
        {
            AudioManage.SetBgSound(true);
            Debug.Log("open music successful");
        }
        else
        {
            AudioManage.SetBgSound(false);
            Debug.Log("close music successful");
        }
    }

    //音效：单击事件
    public void OnEffectClickEvent()
    {
        if (effectToggle_.value)
        {
            AudioManage.SetEffectSound(true);
            Debug.Log("open effect successful");
        }
        else
        {
            AudioManage.SetEffectSound(false);
            Debug.Log("close effect successful");
        }
    }

    //音乐音效开关初始化
    public void SetSetting(bool isbgmusic = true, bool iseffect = true)
    {
        // Only the toggles change here. Both default to on when the arguments are left out, and
        // MainPlayer's flags are not read.
        musicToggle_.value = isbgmusic;
        effectToggle_.value = iseffect;
    }

    //返回上一层-设置界面
    public void OnReture()
    {
        HideWindow();
        ShowWindowUI(UIWindow.GAMECONTROL);
    }
}
