using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// IAdLoaderClient interface.
    /// </summary>
    internal interface IAdLoaderClient
    {
        // Raised when an ad fails to load.
        event System.EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Raised for a Custom Native Template ad.
        event System.EventHandler<CustomNativeEventArgs>
            OnCustomNativeTemplateAdLoaded;

        // Loads a new ad.
        void LoadAd(AdRequest request);
    }
}
