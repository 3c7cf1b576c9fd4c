namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;

    // Interface defining the lifecycle for an GoogleMobileAds.Api.Interstitial ad.
    internal interface IGoogleMobileAdsInterstitialClient
    {
        // Creates an interstitial ad.
        void CreateInterstitialAd(string adUnitId);

        // Loads an GoogleMobileAds.Api.Ad on the GoogleMobileAds.Api.Interstitial.
        void LoadAd(AdRequest request);

        // Returns `true` if an GoogleMobileAds.Api.Interstitial ad is loaded.
        bool IsLoaded();

        // Displays an GoogleMobileAds.Api.Interstitial ad on the screen if one is loaded.
        void ShowInterstitial();

        // Destroys the interstitial ad.
        void DestroyInterstitial();
    }
}
