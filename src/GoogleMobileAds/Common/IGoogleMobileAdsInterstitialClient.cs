namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;

    /// <summary>
    /// Defines all the methods that will need to be implemented by the native code of the
    /// platforms to show an interstitial.
    /// </summary>
    internal interface IGoogleMobileAdsInterstitialClient
    {
        /// <summary>
        /// Creates an interstitial.
        /// </summary>
        /// <param name="adUnitId">Ad unit identifier.</param>
        void CreateInterstitialAd(string adUnitId);

        /// <summary>
        /// Loads an Interstitial ad.
        /// </summary>
        /// <param name="request">The ad request with which to load a new Ad Interstitial ad.</param>
        void LoadAd(AdRequest request);

        /// <summary>
        /// Determines if an interstitial is ready to be displayed or if it is still being prepared.
        /// </summary>
        /// <returns><c>true</c> if interstitial is loaded; otherwise, <c>false</c>.</returns>
        bool IsLoaded();

        /// <summary>
        /// Shows the interstitial ad.
        /// </summary>
        void ShowInterstitial();

        /// <summary>
        /// Destroys the interstitial.
        /// </summary>
        void DestroyInterstitial();
    }
}
