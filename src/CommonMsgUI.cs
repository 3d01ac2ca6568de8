using UnityEngine;
using com.obtevo;

/// <summary>
/// Single shared notice window. Each call reuses the instance and overwrites its text.
/// </summary>
public class CommonMsgUI : SqComponent
{
	public delegate void MsgCallBack ();
	//单例对象
	private static CommonMsgUI instance_;
	//显示的labbel
	public UILabel contentoneLabel_;
	public UILabel contentwoLabel_;
	//委托
	public MsgCallBack callback_;
	// Use this for initialization
	void Awake () {
		instance_ = this;
	}
	
	void Start () {
	}
	
	//创建UI窗口，并且把指定的显示和指定的参数显示在窗口上？
	public static void CreateMsgUI(MsgCallBack  call,string one ,string two)
	{
		if(instance_ ==null)
		{
			Debug.Log("CreateMsgUI windows");
			// Awake must set instance_ during ShowWindowUI, because the lines below dereference
			// it.
			ShowWindowUI(UIWindow.COMMONMSGUI);
		}else{
			Debug.Log("CreateMsgUI windows null");
		}
		instance_.ShowMsgChild(true);
		instance_.contentoneLabel_.text =one;
		Debug.Log(instance_.contentwoLabel_);
		Debug.Log("test CreateMsgUI " + two);
		if(instance_.contentwoLabel_ !=null)
		{
			instance_.contentwoLabel_.text =two;
		}
	
		// A null call leaves callback_ as it was.
		if(call !=null)
		{Debug.Log("test CreateMsgUI callback_");
			instance_.callback_ =call;
		}else{
			Debug.Log("test CreateMsgUI callback_ null " );
		}
	}
	
	/// <summary>
	/// This overload never touches contentwoLabel_, which keeps its text from any earlier call; it
	/// clears callback_, so OK only closes the notice.
	/// </summary>
	public static void CreateMsgUI(string  content)
	{
		if(instance_ ==null)
		{
			ShowWindowUI(UIWindow.COMMONMSGUI);
		}
		instance_.ShowMsgChild(true);
		instance_.contentoneLabel_.text =content;
		instance_.callback_ = null;
	}
	
	public void 	OnOkBtEvent()
	{
		// The callback runs before the window hides.
		if(callback_ !=null){
			callback_();
		}
		ShowMsgChild(false);
	}
	
	public void OnCloseEvent()
	{
		ShowMsgChild(false);
	}
	public void ShowMsgChild(bool isShow =true)
	{
		
		if(gameObject.activeSelf != isShow){
			gameObject.SetActive(isShow);
		}
	}
}
