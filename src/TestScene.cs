using UnityEngine;
using System.Collections;
using com.obtevo;
/// <summary>
/// The scene's start: Start sets the game's services going, loads the tables and, once they have
/// loaded, opens the main interface. The scene object also holds MainPlayer and QuitGame.
/// </summary>
public class TestScene : MonoBehaviour
{
    public TestScene()
    {
    }

    void Start () {
        SqCoroutineExe.Load();
        Log.Create();
        GameInput.Create();
        HttpMsg.Create();
        QuitGame.Load();
        MainPlayer.Create();
        Global.propreward.LoadConfigManager();
        Global.path.LoadConfigManager();
        Global.duck.LoadConfigManager();
        Global.pass.LoadConfigManager();
        Global.obstacle.LoadConfigManager();
        Global.equip.LoadConfigManager();
        Global.shop.LoadConfigManager();
        Global.bubble.LoadConfigManager();
        AudioManage.Create();
        StartCoroutine(OpenMainWindow());
    }

    //配置表加载完后打开主界面
    IEnumerator OpenMainWindow()
    {
        while (Global.propreward.Count() == 0 || Global.path.Count() == 0 || Global.duck.Count() == 0 ||
            Global.pass.Count() == 0 || Global.obstacle.Count() == 0 || Global.equip.Count() == 0 ||
            Global.shop.Count() == 0 || Global.bubble.Count() == 0)
        {
            yield return null;
        }
        MainPlayer.It.ChangeComboToID();
        ManageUI.ShowWindow(UIWindow.GAMECONTROL);
    }
	
	void Update () {
    }

    void OnGUI()
    {
        
    }
}
