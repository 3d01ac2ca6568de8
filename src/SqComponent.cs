/*
 * Base for UI window components. ShowWindow and HideWindow toggle this GameObject, and
 * ShowWindowUI asks ManageUI to open a window by id.
 */
using UnityEngine;
using System.Xml.Serialization;

public abstract class SqComponent : MonoBehaviour{

    public SqComponent(){
	   UILevel = -1;
    }
    
    /// <summary>
    /// Static, so SetWindowID sets one value shared by every SqComponent.
    /// </summary>
    private static int windowId_ = Def.INVALID;

    public void SetWindowID(int id){
        windowId_ = id;
    }

    public int UILevel  { get; set; }

    public void ShowWindow() {
		// activeInHierarchy is also false under an inactive parent; then SetActive(true) only
		// activates this object itself.
		if (!gameObject.activeInHierarchy)
		{
			gameObject.SetActive(true);
		}
	}

	public void HideWindow(){
        Debug.Log("显示主窗口");
        if (gameObject.activeInHierarchy) {
			gameObject.SetActive(false);
		}
	}

    protected static void ShowWindowUI(int windowId)
    {
        Debug.Log("test asd");
        com.obtevo.ManageUI.ShowWindow(windowId);
    }
}
