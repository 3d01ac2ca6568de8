/*
 * Opens UI windows by numeric id. The id is looked up in UIWindow.uiValueDic_ to get a
 * UIStructValue, and cached windows at the same or a higher Level are then hidden unless they are
 * marked IsSpecial. A window already in UIDic_ is reactivated. Otherwise its prefab is loaded from
 * Resources under "UIPrefab/", instantiated and cached by name. UIWindowAttribute holds the
 * settings for each window, and UIStructValue.Format copies them into the struct.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

namespace com.obtevo
{
	public class ManageUI
	{
	public ManageUI ()
	{
	}
	
		public struct UIRes
		{
			public GameObject   component;
			public UIStructValue   res;
		}

		private static string UIPrefabPath_ = "UIPrefab/";
		/// <summary>
		/// Cache of created windows keyed by uiName; ShowWindow adds each window once and reuses it
		/// on later calls.
		/// </summary>
		public static Dictionary<string,UIRes> UIDic_ = new Dictionary<string, UIRes>();

		public static GameObject ShowWindow(int uiId)
		{
			Debug.Log("test showindow"+uiId);
			UIRes res;

			UIStructValue uiStructValue;
			GameObject obj = null;
			Debug.Log ("test Dic- count = "+UIDic_.Count);
			// An unknown id logs a message and returns null without hiding or showing any window.
			if(!UIWindow.uiValueDic_.TryGetValue(uiId,out uiStructValue)){
				Debug.Log("没有指定的窗口");
				return null;
			}
			string uiName = uiStructValue.uiName;
			int Level = uiStructValue.Level;
			// 设置UI层级
			foreach (KeyValuePair<string , UIRes> uiRes in UIDic_)	{
				if(uiRes.Value.component!=null){
					// For example, opening a Level 2 window hides cached windows at Level 2 or 3
					// and leaves Level 1 ones visible. A cached target window is hidden here too,
					// then reactivated below.
					if(uiRes.Value.res.Level >= Level){
						if(!uiRes.Value.res.IsSpecial){
							uiRes.Value.component.SetActive (false);
						}
					}
				}else{
					Debug.Log("value is null ");
				}

			}


			if(UIDic_.TryGetValue(uiName,out res)){
				if(res.component!=null){
					res.component.SetActive (true);
				}



				Debug.Log("res = "+res.res.uiName);
				// Callers get the GameObject only when it was created on this call; reopening a
				// cached window returns null.
				return null;
			}else{
				obj = UnityEngine.Object.Instantiate(Resources.Load(UIPrefabPath_+uiName)) as GameObject;
				Debug.Log(obj.transform.position);
				// 设置UI 位置
				obj.transform.position = new Vector3 (9, 1, 0);
				obj.SetActive (true);
				UIRes newRes = new UIRes ();
				newRes.component = obj;
				newRes.res = uiStructValue;
				// The TryGetValue branch above ensures uiName is not yet a key, so Add does not
				// throw on a duplicate.
				UIDic_.Add(uiName,newRes);
			}

			
			return obj;
		}
}

	/// <summary>
	/// UIWindow的属性.
	/// </summary>
	[AttributeUsage (AttributeTargets.Field)]
	public class UIWindowAttribute : Attribute
	{
		/// <summary>
		/// 窗口名.
		/// </summary>
		public string UIName;
		
		/// <summary>
		/// 窗口备注.
		/// </summary>
		public string Comment;
		
		/// <summary>
		/// X.
		/// </summary>
		public int Xvalue = -1;
		/// <summary>
		/// 深度比较.
		/// </summary>
		public int Depth = -1;
		
		/// <summary>
		/// Level.
		/// </summary>
		public int Level;

		/// <summary>
		/// IsSpecial.
		/// </summary>
		public bool IsSpecial;

		/// <summary>
		/// 初始化UIWindowAttribute的一个新实例.
		/// </summary>
		/// <param name="name">窗口名.</param>
		/// <param name="comment">窗口备注.</param>
		public UIWindowAttribute (string name,int x ,int depth ,string comment, int level , bool isSpecial = false)
		{
			UIName = name;
			Comment = comment;
			Xvalue = x;
			Depth = depth;
			Level = level;
			IsSpecial = isSpecial;
		}

		/// <summary>
		/// This overload leaves Xvalue and Depth at their default of -1.
		/// </summary>
		public UIWindowAttribute (string uiName, string comment, int level, bool isSpecial = false)
		{
			UIName = uiName;
			Comment = comment;
			Level = level;
			IsSpecial = isSpecial;
		}
	}

	public struct UIStructValue
	{
		public int ID;
		public string uiName;
		public int Xvalue;
		public int Level;
		public int Depth;
		public bool IsSpecial;
		/// <summary>
		/// Records uiId as ID and copies the attribute's name, position, depth, level and special
		/// flag.
		/// </summary>
		public void Format(int uiId ,UIWindowAttribute att){
			ID = uiId;
			uiName = att.UIName;
			Xvalue = att.Xvalue;
			Depth = att.Depth;
			Level = att.Level;
			IsSpecial = att.IsSpecial;
		}
	}
}
