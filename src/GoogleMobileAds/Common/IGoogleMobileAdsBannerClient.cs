namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;

    // Interface defining the lifecycle for a banner ad.
    internal interface IGoogleMobileAdsBannerClient
    {
        // Creates a banner ad view.
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        // Loads an GoogleMobileAds.Api.Ad on the banner view.
        void LoadAd(AdRequest request);

        // Shows the banner on the screen.
        void ShowBannerView();

        // Hides the banner view from the screen.
        void HideBannerView();

        // Destroys the banner view.
        void DestroyBannerView();
    }
}
