namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the ad types that can be loaded.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// This is the only member, so it is also the default value of any NativeAdType.
        /// </summary>
        CustomTemplate
    }
}
