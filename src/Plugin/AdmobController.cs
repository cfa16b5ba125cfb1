/*
 * Shows a bottom banner from Start unless ads are removed, and keeps one interstitial loaded at a
 * time. Other code calls showInterstitial directly, or showInterstitialWithCount to show one only
 * every numCountToShow calls. Opening an interstitial and closing it each call into GameManager to
 * adjust the time scale, and a close then requests a fresh interstitial.
 */
using System;
using GoogleMobileAds.Api;
using UnityEngine;

namespace Plugin
{
    /// <summary>
    /// The banner and the interstitials; none once ads are removed. The game is frozen during a
    /// goal while an interstitial shows.
    /// </summary>
    public class AdmobController : MonoBehaviour
    {
        /// <summary>
        /// Set in Awake; when several exist, the last one awakened wins.
        /// </summary>
        public static AdmobController instance;

        public string bannerId = "YOUR_ADMOB_BANNER_ID";
        public string interstitialId = "YOUR_ADMOB_INTERSTITIAL_ID";
        /// <summary>
        /// With 3, the first two calls to showInterstitialWithCount do nothing and the third shows
        /// and resets. At 1 or below every call shows.
        /// </summary>
        public int numCountToShow = 3;

        private BannerView m_Banner;
        private InterstitialAd m_Interstitial;
        private int m_Count = 0;

        void Awake()
        {
            instance = this;
        }

        void Start()
        {
            // RemoveAds is read once, here; with no banner made, hideBanner's null check does
            // nothing.
            if (!Profile.Instance.RemoveAds)
            {
                m_Banner = new BannerView(bannerId, AdSize.SmartBanner, AdPosition.Bottom);
                m_Banner.LoadAd(new AdRequest.Builder().Build());
            }
            // Requested even with ads removed; showInterstitial checks RemoveAds again before
            // showing.
            RequestInterstitial();
        }

        private void RequestInterstitial()
        {
            m_Interstitial = new InterstitialAd(interstitialId);
            m_Interstitial.OnAdOpening += HandleAdOpening;
            m_Interstitial.OnAdClosed += HandleAdClosed;
            m_Interstitial.LoadAd(new AdRequest.Builder().Build());
        }

        public void hideBanner()
        {
            if (m_Banner != null)
                m_Banner.Hide();
        }

        public void showInterstitial()
        {
            if (Profile.Instance.RemoveAds)
                return;

            if (m_Interstitial.IsLoaded())
                m_Interstitial.Show();
        }

        // An interstitial on every numCountToShow-th call.
        public void showInterstitialWithCount()
        {
            m_Count++;
            if (m_Count < numCountToShow)
                return;

            // The count resets even when the ad isn't loaded, so that turn is skipped rather than
            // retried.
            m_Count = 0;
            showInterstitial();
        }

        private void HandleAdOpening(object sender, EventArgs args)
        {
            GameManager.Instance.CheckTimeScaleWhenShowAds();
        }

        private void HandleAdClosed(object sender, EventArgs args)
        {
            GameManager.Instance.CheckTimeScaleWhenCloseAds();
            // Each close replaces the used ad with a new one and new handlers.
            RequestInterstitial();
        }
    }
}
