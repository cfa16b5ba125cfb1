namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents ad positions for banner and interstitial ads.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Top is the zero value, so an unset AdPosition means Top.
        /// </summary>
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight
    }
}
