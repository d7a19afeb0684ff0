// Stand-in for the Google Mobile Ads plugin (GoogleMobileAds.Api): ads always load; shows are recorded.
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public enum AdPosition
    {
        Top,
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
        /// <summary>Ad unit ids of the interstitials shown, in order.</summary>
        public static readonly List<string> Shown = new List<string>();

        readonly string adUnitId;
        bool requested;

        public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

        public void LoadAd(AdRequest request) { requested = true; }
        public bool IsLoaded() { return requested; }

        public void Show()
        {
            if (!requested) return;
            Shown.Add(adUnitId);
            Debug.Log("AdMob: interstitial shown " + adUnitId);
        }
    }
}
