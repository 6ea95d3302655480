namespace GoogleMobileAds.Api
{
    /// <summary>
    ///     The gender of the person who would like to receive an ad.
    /// </summary>
    public enum Gender
    {
        /// <summary> Unknown gender. </summary>
        Unknown,

        /// <summary> Male gender. </summary>
        Male,

        /// <summary> Female gender. </summary>
        Female
    }
}
