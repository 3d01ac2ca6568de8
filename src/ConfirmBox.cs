/*
 * Shows one confirmation box with an icon and a title, and runs an optional callback when OK is
 * pressed. Awake records the scene instance and Start hides it. CreateMsgBox fills in the box and
 * shows it, and OnOkBtEvent or OnCloseEvent hide it again through ShowMsgChild.
 */
using UnityEngine;

public class ConfirmBox : SqComponent
{
public delegate void MsgCallBack ();
	//单例对象
	private static ConfirmBox instance_;
	//头像
	public UISprite  iconSprite_;
	//描述性的标题
	public UILabel titleLabel_;
	public UnityEngine.GameObject  child_;
	//回调函数
	public MsgCallBack callback_;
	// Use this for initialization
	void Awake () {
		instance_ = this;
		Debug.Log("Confirmbox的单例");
	}
	
	void Start () {
		gameObject.SetActive(false);
	}
	
	public static void Test()
	{
		Debug.Log("sdfsdfs");
		
	}
	
	//创建UI窗口，并且把指定的显示和指定的参数显示在窗口上？
	public static void CreateMsgBox(MsgCallBack call,string title,string icon)
	{
		Debug.Log("CreateMsgBox方法");
		if(instance_ ==null)
		{

			Debug.Log("没有得到单例对象，已实例化");
			instance_ = new ConfirmBox();
		}
		instance_.ShowMsgChild(true);
		instance_.iconSprite_.spriteName = icon;
		instance_.titleLabel_.text = title;
		// A null call leaves any earlier callback_ in place, so OK still runs that earlier
		// callback.
		if(call !=null)
		{
			instance_.callback_ = call;
		}
	}

	public void Open()
	{
		//显示ui方法。
		if(instance_)
			instance_.gameObject.SetActive(true);
	}
	
	public void 	OnOkBtEvent()
	{
		if(callback_ !=null){
			callback_();
		}
		ShowMsgChild(false);
	}
	
	public void OnCloseEvent()
	{
		ShowMsgChild(false);
	}
	//被OnOkBtEvent 方法调用
	public void ShowMsgChild(bool isShow =true)
	{
		Debug.Log ( gameObject.activeSelf + "=============");
		// The object is always activated first, so the check below only switches it off, and only
		// when isShow is false.
		gameObject.SetActive (true);
		if(gameObject.activeSelf != isShow){
			gameObject.SetActive(isShow);
			Debug.Log ("关闭该窗口"); 
		}
	}
}
