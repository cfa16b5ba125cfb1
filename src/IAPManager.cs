/*
 * Routes in-app purchase results to the player. On Awake it installs its own handlers as
 * IAPController's static callbacks, which IAPController then calls when a purchase or restore
 * ends. Buy and restore requests are passed to the IAPController instance. A completed purchase or
 * a successful restore ends in RemoveAds, which sets the profile flag, hides the banner and saves.
 */
using UnityEngine;
using IAPGame;
using UnityEngine.Analytics;

public class IAPManager : Singleton<IAPManager>
{
    void Awake()
    {
        // Plain assignment replaces any handler set earlier, so after Awake these methods are the
        // ones called.
        IAPController.onPurchaseCompleted = OnPurchasedCompleted;
        IAPController.onPurchaseFailed = OnPurchasedFailed;
        IAPController.onRestoreCompleted = OnRestoreCompleted;
    }

    void OnPurchasedCompleted(IAPPack pack)
    {
        Debug.Log("OnPurchasedCompleted");
        new MobileNativeMessage("Notice !", "Purchase successful! Thanks for buying ^^");

        // The pack is never inspected, so any completed purchase removes ads.
        RemoveAds();
    }

    void OnPurchasedFailed(IAPPack pack)
    {
        Debug.Log("OnPurchasedFailed");

        new MobileNativeMessage("Notice !", "Purchase failed! You can try this again ^^");
    }

    public void BuyProductID(string productID)
    {
        IAPController.Instance.BuyProductID(productID);
    }

    public void RestorePurchases()
    {
        IAPController.Instance.RestorePurchases();
    }

    public void OnRestoreCompleted(bool result)
    {
        Debug.Log("OnRestoreCompleted " + result);

        string message = "Restore purchases successful!";

        // Both branches overwrite the initial message, so only the result decides what the player
        // sees.
        if (result == true)
        {
            message = "Restore purchases successful!";
            RemoveAds();
        }
        else
        {
            message = "Restore purchases failed!";
        }

        new MobileNativeMessage("Notice !", message);
    }

    public void RemoveAds()
    {
        Profile.Instance.RemoveAds = true;
        Plugin.AdmobController.instance.hideBanner();
        // Saving comes last so the stored profile keeps the flag set above.
        Profile.Instance.Save();
    }
}
