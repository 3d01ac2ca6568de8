/*
 * Defines numeric IDs for UI windows and builds a lookup table from them. Each const ID carries a
 * UIWindowAttribute holding a name, a label, a number and a flag. The static constructor reflects
 * over the public fields, passes each attributed field's value and attribute to
 * UIStructValue.Format, and stores the result under that ID.
 */
using System.Collections.Generic;
using System;

namespace com.obtevo
{
	/// <summary>
	/// 系统窗口ID
	/// </summary>
	public class UIWindow
	{
		//界面
		[UIWindow("AudioManager","音频",0,true)]
		public const int AUDIO = 0;
		/// <summary>
		/// IDs need not be contiguous or in order, since the table is keyed by value; they only
		/// have to be unique.
		/// </summary>
		[UIWindow("LoadingUI", "加载界面", 1,false)]
		public const int LOADINGUI = 10;
		[UIWindow("StoreUI", "商店界面", 1,false)]
		public const int STOREUI = 11;
		[UIWindow("SetUI", "设置界面", 1,false)]
		public const int SETUI =12;
		[UIWindow("LuckyUI", "抽奖界面", 1,false)]
		public const int LUCKYUI =13;
		[UIWindow("GameControl", "游戏界面", 1,false)]
		public const int GAMECONTROL =14;
		[UIWindow("RankUI", "排行榜界面", 1, false)]
		public const int RANKUI = 15;
		[UIWindow("HelpUI", "帮助界面", 1, false)]
		public const int HELPUI = 16;
		[UIWindow("CommonMsgUI", "通用提示UI", 100, false)]
		public const int COMMONMSGUI = 20;
		[UIWindow("ShowMessage", "目前通用提示UI", 3,false)]
		public const int SHOWMESSAGE = 50;
		[UIWindow("GameUI", "游戏", 1,false)]
		public const int GAMEUI = 17;
		[UIWindow("AboutUI" ,"游戏",1,false)]
		public const int ABOUTUI =18;

		/// <summary>
		/// 系统窗口属性表	
		/// </summary>
		public static readonly Dictionary<int, UIStructValue> uiValueDic_;

		static UIWindow()
		{
			uiValueDic_ = new Dictionary<int, UIStructValue>();
		
			Type type = typeof(UIWindow);
	        // GetFields also returns uiValueDic_, which has no attribute and is skipped by the
	        // check below.
	        foreach (System.Reflection.FieldInfo info in type.GetFields())
	        {
				 UIWindowAttribute uiAtt = System.Attribute.GetCustomAttribute(info,typeof(UIWindowAttribute)) as UIWindowAttribute;
				 if(uiAtt == null)
					continue;
				// GetValue(null) on a const field returns its boxed int value.
				int id = (int)info.GetValue(null);
				if (uiValueDic_.ContainsKey(id))
	            {
	                // Because this throws from the static constructor, a duplicate ID makes every
	                // use of UIWindow fail with a TypeInitializationException.
	                throw new Exception("Double UI id " + id);
	            }
				UIStructValue uiv = new UIStructValue();
				uiv.Format(id,uiAtt);
	            uiValueDic_.Add(id, uiv);
	        }
		}
	}
}
