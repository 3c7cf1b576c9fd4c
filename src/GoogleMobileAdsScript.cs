/*
 * Manages a banner ad and a full-screen interstitial through Google Mobile Ads. Awake publishes
 * the static Instance, and Start creates and starts loading both ads. The banner is placed at the
 * bottom of the screen and hidden at once; it only appears when ShowBanner is called. The
 * interstitial is shown only if it has finished loading. When the interstitial closes, a new one
 * is loaded so another is ready for the next ShowInterstitial call. Every event handler logs its
 * event; only the interstitial's closed handler does anything more.
 */
using UnityEngine;
using GoogleMobileAds.Api;
public class GoogleMobileAdsScript : MonoBehaviour
{
    BannerView bannerView;
    InterstitialAd interstitial;
    /// <summary>
    /// Set in Awake, so other scripts can use it from their own Start; if several objects carry
    /// this script, the last one to wake wins.
    /// </summary>
    public static GoogleMobileAdsScript Instance = null;
    private string adUnitId_FullScreen_GameOver = "YOUR_INTERSTITIAL_AD_UNIT_ID";
    private string adUnitId_banner_GameOver = "YOUR_BANNER_AD_UNIT_ID";

    void Awake()
    {
        Instance = this;
    }
    void Start()
    {
        AddBanner();
        AddInterstitial();
    }
    private void OnGUI()
    {


    }
    public void ShowBanner()
    {
        // The null check covers calls made before Start has created the banner.
        if (bannerView != null)
            bannerView.Show();
    }

    public void HideBanner()
    {
        if (bannerView != null)
            bannerView.Hide();
    }

    private void AddBanner()
    {
        // A smart banner spans the screen width and sits along the bottom.
        bannerView = new BannerView(adUnitId_banner_GameOver, AdSize.SmartBanner, AdPosition.Bottom);
        // Register for ad events.
        bannerView.AdLoaded += HandleAdLoaded;
        bannerView.AdFailedToLoad += HandleAdFailedToLoad;
        bannerView.AdOpened += HandleAdOpened;
        bannerView.AdClosing += HandleAdClosing;
        bannerView.AdClosed += HandleAdClosed;
        bannerView.AdLeftApplication += HandleAdLeftApplication;
        // Load a banner ad.
        bannerView.LoadAd(createAdRequest());
        // Hidden right after the load request, so the banner stays off screen until ShowBanner.
        bannerView.Hide();
    }

    private void AddInterstitial()
    {
        // Creates the ad and hooks its events only once; later loads go through
        // ReloadInterstitial.
        if (interstitial == null)
        {
            // Initialize an InterstitialAd.
            interstitial = new InterstitialAd(adUnitId_FullScreen_GameOver);
            // Register for ad events.
            interstitial.AdLoaded += HandleInterstitialLoaded;
            interstitial.AdFailedToLoad += HandleInterstitialFailedToLoad;
            interstitial.AdOpened += HandleInterstitialOpened;
            interstitial.AdClosing += HandleInterstitialClosing;
            interstitial.AdClosed += HandleInterstitialClosed;
            interstitial.AdLeftApplication += HandleInterstitialLeftApplication;
            // Load an interstitial ad.
            interstitial.LoadAd(createAdRequest());
        }
    }
    /// <summary>
    /// Reuses the existing object to request a fresh ad, and builds one only if none exists.
    /// </summary>
    private void ReloadInterstitial()
    {
        if (interstitial != null)
            interstitial.LoadAd(createAdRequest());
        else
            AddInterstitial();
    }

    public void ShowInterstitial()
    {
        // IsLoaded is false until loading completes; a call made before then only logs, and the ad
        // is not shown later by itself.
        if (interstitial != null && interstitial.IsLoaded())
        {
            interstitial.Show();
        }
        else
        {
            Debug.Log("Interstitial is not ready yet.");
        }
    }


    // Returns an ad request with custom ad targeting.
    private AdRequest createAdRequest()
    {
        // A new request is built for each load, adding a test device, the keyword "game" and a
        // flag marking the app as not child-directed.
        return new AdRequest.Builder()
                .AddTestDevice("YOUR_TEST_DEVICE_ID")
                .AddKeyword("game")
                .TagForChildDirectedTreatment(false)
                .Build();
    }
    #region Banner callback handlers

    public void HandleAdLoaded(object sender, System.EventArgs args)
    {
        print("HandleAdLoaded event received.");
    }

    public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        print("HandleFailedToReceiveAd event received with message: " + args.Message);
    }

    public void HandleAdOpened(object sender, System.EventArgs args)
    {
        print("HandleAdOpened event received");
    }

    void HandleAdClosing(object sender, System.EventArgs args)
    {
        print("HandleAdClosing event received");
    }

    public void HandleAdClosed(object sender, System.EventArgs args)
    {
        print("HandleAdClosed event received");
    }

    public void HandleAdLeftApplication(object sender, System.EventArgs args)
    {
        print("HandleAdLeftApplication event received");
    }

    #endregion

    #region Interstitial callback handlers

    public void HandleInterstitialLoaded(object sender, System.EventArgs args)
    {
        print("HandleInterstitialLoaded event received.");
    }

    public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        print("HandleInterstitialFailedToLoad event received with message: " + args.Message);
    }

    public void HandleInterstitialOpened(object sender, System.EventArgs args)
    {
        print("HandleInterstitialOpened event received");
    }

    void HandleInterstitialClosing(object sender, System.EventArgs args)
    {
        print("HandleInterstitialClosing event received");
    }

    /// <summary>
    /// An interstitial can only be shown once, so a new one is loaded as soon as it closes.
    /// </summary>
    public void HandleInterstitialClosed(object sender, System.EventArgs args)
    {
        print("HandleInterstitialClosed event received");
        ReloadInterstitial();
    }

    public void HandleInterstitialLeftApplication(object sender, System.EventArgs args)
    {
        print("HandleInterstitialLeftApplication event received");
    }


    #endregion
}
