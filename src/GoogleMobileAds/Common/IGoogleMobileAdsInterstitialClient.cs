using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// The IGoogleMobileAdsInterstitialClient interface is implemented by classes that want to
    /// provide a platform specific implementation of the Google Mobile Ads Unity plugin.
    /// </summary>
    /// <remarks>
    /// Implementations of this class must also provide an implementation of the
    /// IGoogleMobileAdsInterstitialClient interface.
    /// </remarks>
    internal interface IGoogleMobileAdsInterstitialClient
    {
        /// <summary> Creates an interstitial with a given ad unit ID. </summary>
        /// <param name="adUnitId"> The ad unit ID. </param>
        void CreateInterstitialAd(string adUnitId);

        /// <summary> Loads an interstitial ad to the existing interstitial object. </summary>
        /// <param name="request"> The AdRequest used to load the ad. </param>
        void LoadAd(AdRequest request);

        /// <summary> Returns true if the ad has been loaded and ready to show. </summary>
        bool IsLoaded();

        /// <summary> Shows the interstitial onto the screen. </summary>
        void ShowInterstitial();

        /// <summary>
        /// Destroys the interstitial. Calling this function is unsafe, and cause memory-related
        /// unexpected behaviors in Unity. So it is not recommended for regular use, and is intended
        /// to be used in corner cases.
        /// </summary>
        void DestroyInterstitial();

        /// <summary>
        /// Sets the in-app purchase params for an interstitial. An IAP listener takes an
        /// IInAppPurchaseHandler object as an arguemnt. If IInAppPurchaseHandler.IsValidatePurchase()
        /// returns false, then any purchase initiated from safe browser will be cancelled.
        /// </summary>
        /// <param name="listener"> The in-app purchase listener. </param>
        /// <param name="androidPublicKey">
        /// The Android public key for apps that use one, e.g. Google Play (not used for Amazon).
        /// </param>
        void SetInAppPurchaseParams(IInAppPurchaseListener listener, string androidPublicKey);
    }
}
