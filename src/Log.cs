/*
 * Collects log text in a single "_Log" object for on-screen display. Create makes the object once,
 * and AddText and SetText do nothing until it exists. OnGUI_Test draws a toggle button and a text
 * area with the collected content on every platform except the Windows editor.
 */
using UnityEngine;

/// <summary>
/// 系统日志类
/// </summary>
public class Log : MonoBehaviour {
	
	private static Log instance_ = null;
	public static Log It{
		get{
			return instance_;
		}
	}
	
	/// <summary>
	/// 创建系统日志
	/// </summary>
	public static Log Create(){
		if (null == instance_) {
			GameObject go = new GameObject("_Log");
			instance_ = go.AddComponent<Log>();
		}
		return instance_;
	}

	private string content = string.Empty;

	/// <summary>
	/// 添加输出
	/// </summary>
	public static void AddText(string text) {
		if (instance_) instance_.content += text + "\n";
	}
	
	
	/// <summary>
	/// 重新设置输出
	/// </summary>
	public static void SetText(string text) {
		if (instance_) instance_.content = text;
	}
	
	private bool isShow = false;
	
	private void OnGUI_Test(){
		if (Application.platform == RuntimePlatform.WindowsEditor){
			return;
		}
		
		// The button sits 80 pixels above the bottom-left corner, and each press flips whether the
		// text area is drawn.
		if (GUI.Button (new Rect (20, Screen.height - 80, 80, 50), "Log")) {
			isShow = !isShow;
		}
		
		if (isShow) {
			GUI.TextArea (new Rect (0, 0, 500, Screen.height-100), content);
		}	
	}
}
