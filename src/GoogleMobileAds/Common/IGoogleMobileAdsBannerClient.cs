using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // Defines an interface for clients creating and managing BannerViews.
    internal interface IGoogleMobileAdsBannerClient
    {
        // Creates a banner view with the specified position.
        void CreateBannerView(
            string adUnitId, AdSize adSize, AdPosition position);

        // Loads a new ad on the banner view.
        void LoadAd(AdRequest request);

        // Shows the banner view on the screen.
        void ShowBannerView();

        // Hides the banner view from the screen.
        void HideBannerView();

        // Destroys the banner view.
        void DestroyBannerView();
    }
}
