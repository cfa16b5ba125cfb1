namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents a user's gender.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Listed first, so an unset Gender defaults to Unknown.
        /// </summary>
        Unknown,
        Male,
        Female
    }
}
