namespace GoogleMobileAds.Api
{
    /// <summary>
    /// A callback interface for in-app purchases.
    /// </summary>
    public interface IInAppPurchaseHandler
    {
        /// <summary>
        /// This is called by the library when the publisher's banner receives a callback from an ad
        /// network that an in-app purchase has completed.  If the app instance has an in-app purchase
        /// handler assigned, then at this point the handler will decide what to do with the purchase
        /// result and then call FinishPurchase().
        /// </summary>
        /// <param name="result"> The result of the in-app purchase. </param>
        void OnInAppPurchaseFinished(IInAppPurchaseResult result);

        /// <summary>
        /// Validates the purchased product.
        /// </summary>
        /// <returns> True if the purchased product is valid, false if not. </returns>
        /// <param name="sku"> The id of the product that was purchased. </param>
        bool IsValidPurchase(string sku);

        /// <summary>
        /// Returns the public key of the publisher's wallet provider if that wallet provider uses
        /// a public key (e.g. Google's Play Store); otherwise it should return null (e.g. the
        /// Amazon Store does not use a public key).
        /// </summary>
        /// <value> The android public key. </value>
        string AndroidPublicKey { get; }
    }
}
