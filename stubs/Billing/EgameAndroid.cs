// Billing SDK stand-in (plain replacement for the Android billing/channel SDK; it always answers unpaid; see README).
using System;
using Octopus.Common;
using UnityEngine;

namespace Octopus.Android.Egame
{
    /// <summary>The channel SDK's game object: billing results and quitting.</summary>
    public class EgameAndroid : OctopusSingleton<EgameAndroid>
    {
        /// <summary>Raised with (success, pay code) when a purchase is answered.</summary>
        public event Action<bool, string> OnBillingFinishEvent;

        /// <summary>
        /// Raises OnBillingFinishEvent. The stand-in itself only ever passes false (from
        /// ShopChargeManager.BuyProduct).
        /// </summary>
        public void FinishBilling(bool success, string code)
        {
            OnBillingFinishEvent?.Invoke(success, code);
        }

        public void ExitGame()
        {
            Application.Quit();
        }
    }
}
