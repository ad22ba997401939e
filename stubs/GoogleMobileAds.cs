// Stand-in for the Google Mobile Ads SDK, not its code: banners and interstitials that load, show and
// hide with no network and keep their state, so a run can see what the game asked of them.
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public enum AdPosition { Top }

    public class BannerView
    {
        /// <summary>Every banner built in this run, oldest first.</summary>
        public static readonly List<BannerView> created = new List<BannerView>();

        public bool isLoaded, isShown;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            created.Add(this);
        }

        /// <summary>A banner shows as soon as it has loaded.</summary>
        public void LoadAd(AdRequest request) { isLoaded = isShown = true; }
        public void Show() { isShown = isLoaded; }
        public void Hide() { isShown = false; }
    }

    public class InterstitialAd
    {
        /// <summary>Every interstitial built in this run, oldest first.</summary>
        public static readonly List<InterstitialAd> created = new List<InterstitialAd>();

        public bool isLoaded, isShown;

        public InterstitialAd(string adUnitId)
        {
            created.Add(this);
        }

        public void LoadAd(AdRequest request) { isLoaded = true; }
        public bool IsLoaded() { return isLoaded; }
        public void Show() { isShown = isLoaded; }
        /// <summary>A released ad can't be shown again.</summary>
        public void Destroy() { isLoaded = false; }
    }
}
