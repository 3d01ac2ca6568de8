/*
 * Builds and drives the store window. On Awake it splits the shop reference list into goods and
 * coin packs, fills the player labels and creates one list entry per item in two grids.
 * OpenStoreUI and DisplayCoin reach the single instance through the static instance_, refresh the
 * labels and switch between the goods and coin panels. The main weapon upgrade entry is kept in
 * MainGood_ so updateMainWeapon can refresh or remove it after the level changes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using com.obtevo;

public class StoreUI : SqComponent {
	private int MainWeaponLevel_;
	private GoodControl MainGood_;

	public static StoreUI instance_ = null;

	public GameObject good_parent_;
	public GameObject coin_parent_;

	public GoodControl goodControl_;
	public CoinsControl coinControl_;
	
	public GameObject show_BuyGood_;
	public GameObject show_Coins_;
	
	public GameObject shopButton_;
	public GameObject rmbButton_;
	
	public UILabel coin_label_;
	public UILabel futou_label_;
	public UILabel shibiaoqiang_label_;
	public UILabel huanxuanbiao_label_;
	public UILabel tongqiang_label_;
	
	public UIScrollBar coin_Bar_;
	public UIScrollBar good_Bar_;
	public UIButton good_Button_;
	public UIButton coin_Button_;
	public UIGrid goodGrid_;
	public UIGrid coinGrid_;
	
	List<ShopReference> goodArr;
	List<ShopReference> coinArr;

	public UIScrollView goodSV_;
	public UIScrollView coinSV_;

	// Use this for initialization
	void  Awake () {
		instance_ = this;
		GetShopInfo();
		
		GetPlayerMsg();
		
		CreateGood();
		CreateCoin();

		Debug.Log("显示商品在这里");
	}

	
	
	public static void OpenStoreUI()
	{
		ShowWindowUI(UIWindow.STOREUI);
		instance_.GetPlayerMsg();
		
		Debug.Log("显示金币");
		instance_.OnDisplayGood();
	}
	


	
	//获取商店数据
	void  GetShopInfo ()
	{
		List<ShopReference> shopArr = Global.shop.GetReferenceList();
		Debug.Log(shopArr.Count+"这里是list的长度");
		if (shopArr == null) {
			Debug.Log ("shopArr为空............................");
			
		} else {
			goodArr = new List<ShopReference> ();
			coinArr = new List<ShopReference> ();
			foreach (ShopReference sr  in shopArr) {
				// Items with type 5 go to the coin list, and every other type is a store good.
				if (sr.ItemType != 5) {		//类型
					goodArr.Add (sr);
				} else {
					coinArr.Add (sr);
				}
			}
		}

	}
	
	//生成所有的Good
	void  CreateGood ()
	{
	//生成武器的购买
		MainWeaponLevel_ = MainPlayer.It.MainWeaponLevel;
		Debug.Log("武器等级为" + MainWeaponLevel_);
		// The upgrade entry exists only while the level lies in [MinMainWeaponLevel,
		// MaxMainWeaponLevel). Its data comes from goodArr[level - 1], so at level 2 it shows
		// goodArr[1].
		if (MainWeaponLevel_ < Def.MaxMainWeaponLevel && MainWeaponLevel_ >= Def.MinMainWeaponLevel) {
			MainGood_ = Instantiate (goodControl_)as GoodControl;
			MainGood_.gameObject.SetActive (true);
			MainGood_.gameObject.transform.parent = good_parent_.transform;
			MainGood_.transform.localScale = new Vector3 (1, 1, 1);
			MainGood_.InitGoodInfo ("斧头 Lv Up", goodArr [MainPlayer.It.MainWeaponLevel-1].Price, goodArr [MainPlayer.It.MainWeaponLevel-1].Describe, goodArr [MainPlayer.It.MainWeaponLevel-1].Content, "wuqitubiao_01", 1, 1);
		}
		//生成所有Good的方法，对应不同商品
	
	
		for (int i=7; i<goodArr.Count; i++) {
			// Each good from index 7 onward gets its own entry, built from the goodControl_ prefab
			// and parented under good_parent_.
			GoodControl go = Instantiate (goodControl_)as GoodControl;
			go.gameObject.SetActive (true);
			
			go.gameObject.transform.parent = good_parent_.transform;
			go.transform.localScale = new Vector3 (1, 1, 1);
			go.InitGoodInfo (goodArr [i].Name, goodArr [i].Price, goodArr [i].Describe, goodArr [i].Content, goodArr [i].IconPath, goodArr [i].Num, goodArr [i].ItemType);
		}

		// Smooth animation is switched off for this Reposition so the entries snap into their grid
		// places at once, then switched back on.
		goodGrid_.animateSmoothly = false;
		goodGrid_.Reposition();
		goodGrid_.animateSmoothly = true;

		
	}
	
	
	public void  updateMainWeapon ()
	{
		MainWeaponLevel_ = MainPlayer.It.MainWeaponLevel;
		if (MainWeaponLevel_ < Def.MaxMainWeaponLevel && MainWeaponLevel_ >= Def.MinMainWeaponLevel) {
			// After a level change the same entry is reloaded with the new level's data. Once the
			// level leaves the range, the entry is destroyed.
			MainGood_.InitGoodInfo ("斧头 Lv Up", goodArr [MainPlayer.It.MainWeaponLevel-1].Price, goodArr [MainPlayer.It.MainWeaponLevel-1].Describe, goodArr [MainPlayer.It.MainWeaponLevel-1].Content, "wuqitubiao_01", 1, 1);
		} else if (MainGood_ != null) {
			Destroy (MainGood_.gameObject);	
		}
	}
	
	
	//生成所有的Coin
	void  CreateCoin ()
	{
		Debug.Log(coinArr.Count +"coinArr的长度");
		foreach (ShopReference sr  in coinArr) {
			CoinsControl go = Instantiate (coinControl_)as CoinsControl;
			go.gameObject.transform.parent = coin_parent_.transform;
			go.transform.localScale = new Vector3 (1, 1, 1);
			go.gameObject.SetActive (true);
			// The price is passed divided by 10, so a reference price of 60 becomes 6.
			go.InitGoodInfo (sr.Name, sr.Price / 10f, sr.Content, sr.IconPath, sr.Num, sr.PayCode);
			Debug.Log("金币给我出来啊");
		}

		
		coinGrid_.animateSmoothly = false;
		coinGrid_.Reposition();
		coinGrid_.animateSmoothly = true;

	}
	
	public void  GetPlayerMsg ()
	{

	
		//得到主角扣数据
		MainWeaponLevel_ = MainPlayer.It.MainWeaponLevel;
		// Labels are refreshed when this is called: on open and after each purchase.
		coin_label_.text = MainPlayer.It.PlayerMoney + "";
		futou_label_.text = "Lv " + MainPlayer.It.MainWeaponLevel;
		shibiaoqiang_label_.text = "X" + MainPlayer.It.GetPropCount (Def.PropShibiaoqiang);
		huanxuanbiao_label_.text = "X" + MainPlayer.It.GetPropCount (Def.PropHuixuanbiao);
		tongqiang_label_.text = "X" + MainPlayer.It.GetPropCount (Def.PropShirenhua);
		Debug.Log("执行刷新..............");
	}
	
	
	
	
	//显示所有的Good
	public void  OnDisplayGood ()
	{
		// Shows the goods panel, hides the coin panel and puts the goods scroll view back at its
		// start.
		show_BuyGood_.SetActive (true);
		show_Coins_.SetActive (false);
		goodSV_.smoothDragStart = false;
		goodSV_.ResetPosition ();
		goodSV_.smoothDragStart = true;
	}
	
	
	
	
	IEnumerator WaitGood()
	{
		// Enlarges the goods tab button to 1.1 and returns the coin tab to normal size. After 0.3
		// seconds it sets the goods scroll bar back to its start.
		shopButton_.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
		rmbButton_.transform.localScale = new Vector3(1, 1, 1);
		yield return new WaitForSeconds(0.3f);
		
		good_Bar_.value = 0f;
		good_Bar_.barSize = 0.29f;
	}
	
	//显示所有的Coin
	public void  OnDisplayCoin ()
	{
		ShowCoin (0.3f);
	}
	
	public static void  DisplayCoin ()
	{
		// OpenStoreUI first shows the goods panel, so the coin panel is switched on afterwards.
		OpenStoreUI ();
		
		if (instance_ != null) {
			instance_.ShowCoin (0.3f);
		}
	}
	
	IEnumerator WaitCoin (float time)
	{
		rmbButton_.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
		shopButton_.transform.localScale = new Vector3(1, 1, 1);
		
		yield return new WaitForSeconds(time);
		
		coin_Bar_.value = 0.00008f;
		coin_Bar_.barSize = 0.59f;
	}
	void ShowCoin(float time)
	{
		show_Coins_.SetActive (true);
		show_BuyGood_.SetActive (false);
		coinSV_.smoothDragStart = false;
		coinSV_.ResetPosition ();
		coinSV_.smoothDragStart = true;
	}
	
	
	
	public void OnReturnGameFace()
	{
		GameFace.instance_.UpdateCoin ();
	}
	
	public void OnReture()
	{
		// Hides this window and returns to the game control window.
		HideWindow();
		ShowWindowUI(UIWindow.GAMECONTROL);
	}
}
