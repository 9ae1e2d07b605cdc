namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;

    /// <summary>
    /// Defines all the methods that will need to be implemented by the native code
    /// of the platforms to show a simple banner ad.
    /// </summary>
    internal interface IGoogleMobileAdsBannerClient
    {
        /// <summary>
        /// Creates a new BannerView instance to which a banner ad can be assigned.
        /// </summary>
        /// <param name="adUnitId">Your banner ad's adUnitId.</param>
        /// <param name="adSize">The size of the BannerView.</param>
        /// <param name="position">The position of the banner ad.</param>
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        /// <summary>
        /// Loads a new banner ad.
        /// The passed in AdRequest object is used to load the banner ad.
        /// </summary>
        /// <param name="request">The AdRequest with which to load a new banner ad.</param>
        void LoadAd(AdRequest request);

        /// <summary>
        /// Displays the banner ad on the screen.
        /// </summary>
        void ShowBannerView();

        /// <summary>
        /// Hides the banner ad from the screen.
        /// </summary>
        void HideBannerView();

        /// <summary>
        /// Destroy the banner ad.
        /// </summary>
        void DestroyBannerView();
    }
}
