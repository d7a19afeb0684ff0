// Stand-in for the Google Mobile Ads plugin (GoogleMobileAds.Api): ads always load; shows are printed.
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public enum AdPosition
    {
        Bottom
    }

    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public class AdRequest
    {
        AdRequest() { }

        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class BannerView
    {
        // Nothing is drawn, so nothing is kept.
        public BannerView(string adUnitId, AdSize adSize, AdPosition position) { }

        public void LoadAd(AdRequest request) { }
        public void Show() { }
        public void Hide() { }
        public void Destroy() { }
    }

    public class InterstitialAd
    {
        readonly string adUnitId;
        bool requested;

        public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

        public void LoadAd(AdRequest request) { requested = true; }
        /// <summary>
        /// Loaded as soon as LoadAd is called, unlike the real plugin, which loads over the network
        /// and may fail.
        /// </summary>
        public bool IsLoaded() { return requested; }

        public void Show()
        {
            if (!requested) return;
            Debug.Log("AdMob: interstitial shown " + adUnitId);
        }
    }
}
