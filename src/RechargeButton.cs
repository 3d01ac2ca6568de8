/*
 * On click, and as the low-coin prompt's callback, hides the lucky-wheel window and opens the coin
 * store.
 */
using UnityEngine;

public class RechargeButton : MonoBehaviour {

    public LuckyUI luckyFace_;


	void OnClick()
    {
        BuyCoin();
    }


    //购买金币
    public void BuyCoin()
    {

        luckyFace_.HideWindow();

        StoreUI.DisplayCoin();
    }



	
}
