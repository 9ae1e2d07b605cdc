namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Defines all the events that need to be supported by all the mobile platforms.
    /// </summary>
    internal interface IAdListener
    {
        /// <summary>
        /// Called when an ad is successfully loaded.
        /// </summary>
        void FireAdLoaded();

        /// <summary>
        /// Called when an ad request failed.
        /// </summary>
        /// <param name="message">The error message describing the ad request failure.</param>
        void FireAdFailedToLoad(string message);

        /// <summary>
        /// Called when an ad is opened.
        /// </summary>
        void FireAdOpened();

        /// <summary>
        /// Called when an ad is about to close.
        /// </summary>
        void FireAdClosing();

        /// <summary>
        /// Called when an ad is closed.
        /// </summary>
        void FireAdClosed();

        /// <summary>
        /// Called when an ad leaves the application (e.g. to go to the browser).
        /// </summary>
        void FireAdLeftApplication();
    }
}
