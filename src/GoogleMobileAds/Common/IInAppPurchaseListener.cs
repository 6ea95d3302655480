using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// An interface for handling in-app purchases.
    /// </summary>
    internal interface IInAppPurchaseListener
    {
        /// <summary>
        /// Handles the call to the CreatePurchase method, which may be invoked by an advertiser
        /// buying an ad within an app that sells virtual goods.
        /// </summary>
        /// <param name="result"> The purchase result object. </param>
        void FireOnInAppPurchaseFinished(IInAppPurchaseResult result);

        /// <summary>
        /// Called from within safe browser to determine if an IAP mediation partner
        /// should be sent to the device's native store from mediation for a product
        /// that has been purchased.  Returning false will cancel the purchase.  If
        /// true is returned then we will launch the app store from mediation and initiate
        /// the purchase.
        /// </summary>
        /// <param name="sku"> sku of the item you are purchasing </param>
        bool FireIsValidPurchase(string sku);
    }
}
