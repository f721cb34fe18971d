namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Provides a common interface for ad callbacks.  Any classes seeking to
    /// receive callbacks from AdMob should implement this interface.
	/// </summary>
    internal interface IAdListener
    {
        /// <summary>
        /// Called when an ad is received and loaded.
        /// </summary>
        void FireAdLoaded();

        /// <summary>
        /// Called when an ad request failed.
        /// </summary>
        /// <param name="message">The error message thrown from iOS/Android native code.</param>
        void FireAdFailedToLoad(string message);

        /// <summary>
        /// Called when the ad is displayed full screen.
        /// </summary>
        void FireAdOpened();

        /// <summary>
        /// Called when the ad is about to close and return to the app.
        /// </summary>
        void FireAdClosing();

        /// <summary>
        /// Called when the ad is closed.
        /// </summary>
        void FireAdClosed();

        /// <summary>
        /// Called when the user has left the app.
        /// </summary>
        void FireAdLeftApplication();
    }
}
