using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// IBannerClient interface.
    /// </summary>
    internal interface IBannerClient
    {
        // Raised when an ad is loaded into the banner view.
        event EventHandler<EventArgs> OnAdLoaded;

        // Raised when an ad fails to load into the banner view.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Raised when an ad opens an overlay that covers the screen.
        event EventHandler<EventArgs> OnAdOpening;

        // Raised when an ad is closed.
        event EventHandler<EventArgs> OnAdClosed;

        // Raised when an ad is leaving the application eg: Used when loading the
        // Google Play Store from the ad.
        event EventHandler<EventArgs> OnAdLeavingApplication;

        // Creates a banner view with the given adUnitId, size and PositionType.
        void CreateBannerView(string adUnitId, AdSize adSize,
                              AdPosition position);

        // Loads an add.
        void LoadAd(AdRequest request);

        // Shows the banner view.
        void ShowBannerView();

        // Hides the banner view.
        void HideBannerView();

        // Gets rid of the banner view and frees up memeory.
        void DestroyBannerView();
    }
}
