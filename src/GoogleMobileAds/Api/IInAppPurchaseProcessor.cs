namespace GoogleMobileAds.Api
{
    /// <summary>
    /// A custom InAppPurchase interface.
    /// </summary>
    public interface ICustomInAppPurchase
    {
        /// <summary>
        /// Gets the product ID.
        /// </summary>
        string ProductId { get; }

        /// <summary>
        /// Records if this purchase was resolved.
        /// </summary>
        /// <param name="resolution">Resolution.</param>
        void RecordResolution(PurchaseResolutionType resolution);
    }

    /// <summary>
    /// A custom InAppPurchaseProcessor interface.
    /// </summary>
    public interface ICustomInAppPurchaseProcessor
    {
        /// <summary>
        /// Process the in app purchase.
        /// </summary>
        /// <param name="purchase">Purchase.</param>
        void ProcessInAppPurchase(ICustomInAppPurchase purchase);
    }

    /// <summary>
    /// A default InAppPurchaseProcessor interface.
    /// </summary>
    public interface IDefaultInAppPurchaseProcessor
    {
        /// <summary>
        /// Gets the android public key. Base 64 encoded RSA public key for
        /// verifying Google IAB signatures; leave null to skip verification.
        /// </summary>
        string AndroidPublicKey { get; }

        /// <summary>
        /// Process the in app purchase.
        /// </summary>
        /// <param name="result">An in app purchase result.</param>
        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);

        /// <summary>
        /// Determines whether this was set up to process purchases using
        /// the default processor. Returns false if this object was set up 
        /// to receive purchase notifications using its own processor.
        /// </summary>
        /// <returns>true</returns>
        /// <c>false</c>
        /// <param name="sku">Sku.</param>
        bool IsValidPurchase(string sku);
    }

    /// <summary>
    /// Represents the resolution state of the purchase.
    /// </summary>
    public enum PurchaseResolutionType
    {
        /// <summary>
        /// Failure is the zero value, so a resolution that was never set explicitly reads as
        /// Failure, never Success.
        /// </summary>
        Failure,
        Success,
        /// <summary>
        /// Cancelled is kept apart from Failure, so a purchase the user backed out of can be
        /// recorded differently.
        /// </summary>
        Cancelled,
        /// <summary>
        /// InvalidProduct lets a processor report an unrecognised product ID separately from a
        /// purchase that failed.
        /// </summary>
        InvalidProduct
    }
}
