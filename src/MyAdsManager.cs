/*
 * Keeps one banner and one interstitial ad in static fields, so they outlive scene loads and are
 * shared by every MyAdsManager instance. Awake creates and loads both once, and Start hides the
 * banner until ShowBanner is called. ShowInterStitial does nothing once it has been called ten
 * times. ShowMoreGame opens the store search held in myURL. The banner and interstitial calls are
 * skipped inside the Unity editor.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.SceneManagement;



public class MyAdsManager : MonoBehaviour
{
    static BannerView bannerView;
    static AdRequest request;
    static InterstitialAd interstitial;

    static string BANNERID = "YOUR_BANNER_AD_UNIT_ID";
    static string INTERSTITIALID = "YOUR_INTERSTITIAL_AD_UNIT_ID";

    public static string myURL = "market://search?q=pub:Sample Kids Studio";

    static int numAdsShow = 0;
    public static bool firstPlay = false;

    static bool created = false;

    
    public static int GetNumAdsShow()
    {
        return numAdsShow;
    }
    
    public static void ShowMoreGame()
    {
        Application.OpenURL(myURL);
    }
    private void Awake()
    {
        // A banner left over from an earlier scene means both ads already exist, so a later
        // instance creates nothing.
        if (bannerView != null)
            return;

        
        // SmartBanner sizes the banner to the screen width, and AdPosition.Top pins it to the top
        // edge.
        bannerView = new BannerView(BANNERID, AdSize.SmartBanner, AdPosition.Top);
        request = new AdRequest.Builder().Build();

        bannerView.LoadAd(request);

        if (interstitial != null)
            return;

        interstitial = new InterstitialAd(INTERSTITIALID);
        AdRequest requestAf = new AdRequest.Builder().Build();
        interstitial.LoadAd(requestAf);
        
    }

    void Start()
    {
        HideBanner();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public static void ShowBanner()
    {
        if (Application.isEditor)
            return;

        if (bannerView != null)
            bannerView.Show();
    }

    public static void HideBanner()
    {
        if (Application.isEditor)
            return;

        bannerView.Hide();
    }

    public static void ShowInterStitial()
    {
        // Every call below ten raises the count, including editor calls and calls made while no ad
        // was loaded yet.
        if(numAdsShow < 10)
        {
            numAdsShow++;
            if (Application.isEditor)
            return;

            if (interstitial.IsLoaded())
            {
                interstitial.Show();
                // An InterstitialAd is shown only once, so it is released and a new one is created
                // and loaded for the next call.
                interstitial.Destroy();
                interstitial = new InterstitialAd(INTERSTITIALID);
                AdRequest requestAf = new AdRequest.Builder().Build();
                interstitial.LoadAd(requestAf);
            }
        }

    }

}
