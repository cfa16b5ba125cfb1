// Stand-in for the store's billing (IAPGame): it answers unpaid. A buy reports onPurchaseFailed
// and a restore reports onRestoreCompleted(false); nothing here makes a purchase succeed.
using System;
using UnityEngine.Events;

namespace IAPGame
{
    public class IAPPack
    {
    }

    public class IAPController
    {
        public static UnityAction<IAPPack> onPurchaseCompleted;
        public static UnityAction<IAPPack> onPurchaseFailed;
        public static UnityAction<bool> onRestoreCompleted;

        public static IAPController Instance { get; } = new IAPController();

        public void BuyProductID(string productId)
        {
            Console.WriteLine("[IAP] buy " + productId + ": not paid");
            onPurchaseFailed?.Invoke(new IAPPack());
        }

        public void RestorePurchases()
        {
            Console.WriteLine("[IAP] restore: nothing bought");
            onRestoreCompleted?.Invoke(false);
        }
    }
}
