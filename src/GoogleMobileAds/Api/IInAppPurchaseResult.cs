namespace GoogleMobileAds.Api
{
    /// <summary>
    /// This interface is used to pass the results of an in-app purchase and also provides a
    /// way to complete the purchase through the adapter.
    /// </summary>
    public interface IInAppPurchaseResult
    {
        /// <summary>
        /// Calling this method completes the in-app purchase.  This should be called from the
        /// OnInAppPurchaseFinished callback regardless of whether it originated from Google Play
        /// Services or from the Amazon Store.
        /// </summary>
        void FinishPurchase();

        /// <summary>
        /// Gets the id of the product that was purchased from within the app.
        /// </summary>
        /// <value> The product identifier. </value>
        string ProductId { get; }
    }
}
