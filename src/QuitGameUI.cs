using UnityEngine;

/// <summary>
/// 创建时间：2017－5－3
/// 功能：退出游戏界面和按钮
/// 修改记录：
/// </summary>
public class QuitGameUI : MonoBehaviour
{
    //确定按钮点击事件
    public void OnYesClick()
    {
        Application.Quit();
        Debug.Log("退出了");
    }

    //取消按钮点击事件
    public void OnCancelClick()
    {
        gameObject.SetActive(false);
        // Restores the time scale that Escape set to 0.
        Time.timeScale = 1f;
    }
}
