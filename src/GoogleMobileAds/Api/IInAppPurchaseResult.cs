namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents an InAppPurchase.
    /// </summary>
    public interface IInAppPurchaseResult
    {
        /// <summary>
        /// Gets the purchase'd product id.
        /// </summary>
        string ProductId { get; }

        /// <summary>
        /// Indicates that the provider can remove the associated item
        /// from its internal queue.
        /// </summary>
        void FinishPurchase();
    }
}
