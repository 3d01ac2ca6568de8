using UnityEngine;

/// <summary>
/// 创建时间：2017－5－3
/// 功能：按下Esc退出游戏
/// 修改记录：
/// </summary>
public class QuitGame : MonoBehaviour
{
    public GameObject GO_QuitUI_;   //退出界面引用

    private static QuitGame instance_;

    /// <summary>
    /// Creates a persistent QuitGame only when none exists. Awake sets instance_, so later calls do
    /// nothing.
    /// </summary>
    public static void Load()
    {
        if (!instance_)
        {
            GameObject go = new GameObject("QuitGame");
            go.AddComponent<QuitGame>();
            DontDestroyOnLoad(go);
        }
    }

    void Awake()
    {
        instance_ = this;
    }

    void Update()
    {
        // A QuitGame made by Load has no quit UI to show, so Escape leaves time running there.
        if (Input.GetKey(KeyCode.Escape) && GO_QuitUI_)
        {
            // Pausing stops scaled-time waits and movement until cancel sets timeScale back to 1.
            Time.timeScale = 0f;
            GO_QuitUI_.SetActive(true);
        }
    }
}
