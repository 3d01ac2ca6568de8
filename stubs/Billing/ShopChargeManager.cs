// Billing SDK stand-in (plain replacement for the Android billing/channel SDK; it always answers unpaid; see README).
using Octopus.Android.Egame;
using UnityEngine;

namespace IapExtension
{
    /// <summary>What the game asks to buy.</summary>
    public class ShopChargeData
    {
        public string PayCode;
    }

    /// <summary>
    /// No purchase can be made: every BuyProduct is answered unpaid through
    /// EgameAndroid.OnBillingFinishEvent, so no coins are added.
    /// </summary>
    public class ShopChargeManager
    {
        private static ShopChargeManager instance_;

        public static ShopChargeManager Instance
        {
            get
            {
                if (instance_ == null)
                {
                    instance_ = new ShopChargeManager();
                }

                return instance_;
            }
        }

        public void BuyProduct(ShopChargeData data)
        {
            string payCode = data == null ? null : data.PayCode;
            Debug.Log("ShopChargeManager.BuyProduct " + payCode + ": no billing SDK here, answered unpaid");
            EgameAndroid.Instance.FinishBilling(false, payCode);
        }

        public void MoreGame()
        {
            Debug.Log("ShopChargeManager.MoreGame: the channel's more-games page would open here");
        }
    }
}
