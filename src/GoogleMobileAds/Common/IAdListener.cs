namespace GoogleMobileAds.Common
{
    /// <summary>
    /// A listener interface for common ad callbacks.
    /// </summary>
    internal interface IAdListener
    {
        /// <summary>
        /// Invoked when an ad is loaded but not yet presented.  This method may cause unexpected
        /// behavior, so it is not recommended for regular use.
        /// </summary>
        void FireAdLoaded();

        /// <summary>
        /// Invoked when the ad failed to present because of an error.
        /// </summary>
        /// <param name="message"> The error message </param>
        void FireAdFailedToLoad(string message);

        /// <summary>
        /// Invoked when an ad was clicked by the user and a full-screen modal will be launched.
        /// </summary>
        void FireAdOpened();

        /// <summary>
        /// Invoked just before dismissing an ad's full-screen modal.
        /// </summary>
        void FireAdClosing();

        /// <summary>
        /// Invoked after an ad's full-screen modal is dismissed.
        /// </summary>
        void FireAdClosed();

        /// <summary>
        /// Invoked when a link was clicked by the user and will be opened to a different application.
        /// </summary>
        void FireAdLeftApplication();
    }
}
