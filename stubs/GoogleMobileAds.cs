// Stand-in for the Google Mobile Ads service (a plain stand-in: no ad is fetched). A banner
// prints when shown and hidden; an interstitial loads at once, prints when shown, raises
// OnAdOpening, and closes 2 seconds of real time later, raising OnAdClosed, as when the player
// closes it.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
    }

    public class CustomNativeEventArgs : EventArgs
    {
    }

    public class BannerView
    {
        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
        }

        public void LoadAd(AdRequest request)
        {
            Console.WriteLine("[GoogleMobileAds] banner shown");
        }

        public void Hide()
        {
            Console.WriteLine("[GoogleMobileAds] banner hidden");
        }
    }

    public class InterstitialAd
    {
        bool m_Loaded;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdClosed;

        public InterstitialAd(string adUnitId)
        {
        }

        public void LoadAd(AdRequest request)
        {
            m_Loaded = true;
        }

        public bool IsLoaded()
        {
            return m_Loaded;
        }

        public void Show()
        {
            m_Loaded = false;
            Console.WriteLine("[GoogleMobileAds] interstitial shown");
            OnAdOpening?.Invoke(this, EventArgs.Empty);
            Host.AfterRealtime(2, () =>
            {
                Console.WriteLine("[GoogleMobileAds] interstitial closed");
                OnAdClosed?.Invoke(this, EventArgs.Empty);
            });
        }
    }
}
