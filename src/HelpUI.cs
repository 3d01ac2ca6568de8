/*
 * Help window: OpenHelpUI shows it, and OnReture hides it and reopens the main control window.
 */
using com.obtevo;

/// <summary>
/// 帮助界面
/// </summary>
public class HelpUI : SqComponent
{
    //打开帮助界面
    public static void OpenHelpUI()
    {
        ShowWindowUI(UIWindow.HELPUI);
    }

    //返回主界面
    public void OnReture()
    {
        HideWindow();
        ShowWindowUI(UIWindow.GAMECONTROL);
    }
}
