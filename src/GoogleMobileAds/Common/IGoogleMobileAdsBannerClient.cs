using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// The IGoogleMobileAdsBannerClient interface is implemented by classes that want to provide a
    /// platform specific implementation of the Google Mobile Ads Unity plugin.
    /// </summary>
    /// <remarks>
    /// Implementations of this class must also provide an implementation of the
    /// IGoogleMobileAdsBannerClient interface.
    /// </remarks>
    internal interface IGoogleMobileAdsBannerClient
    {
        /// <summary>
        /// Instructs the client object to create a banner view with a given ad unit ID,
        /// size and position.
        /// </summary>
        /// <param name="adUnitId"> The ad unit ID. </param>
        /// <param name="adSize"> The size of the banner to be created. </param>
        /// <param name="position"> The position where the banner will be placed on the screen. </param>
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        /// <summary>
        /// Instructs the client object to load an ad onto the existing banner view.
        /// </summary>
        /// <param name="request"> The AdRequest used to load the ad. </param>
        void LoadAd(AdRequest request);

        /// <summary>
        /// Instructs the client object to show the loaded ad onto the screen.
        /// </summary>
        void ShowBannerView();

        /// <summary>
        /// Instructs the client object to hide the loaded ad.
        /// </summary>
        void HideBannerView();

        /// <summary>
        /// Instructs the client object to destroy the banner view. Calling this function is unsafe,
        /// and cause memory-related unexpected behaviors in Unity. So it is not recommended for
        /// regular use, and is intended to be used in corner cases.
        /// </summary>
        void DestroyBannerView();
    }
}
