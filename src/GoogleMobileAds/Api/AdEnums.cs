namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Constants representing a banner ad's position.
    /// </summary>
    public enum AdPosition
    {
        /// Banner positioned at the top of the screen.
        Top = 0,

        /// Banner positioned at the bottom of the screen.
        Bottom = 1
    }

    /// <summary>
    /// Constants representing the gender of a user.
    /// </summary>
    public enum Gender
    {
        /// Unknown gender of a user.
        Unknown = 0,

        /// Male gender of a user.
        Male = 1,

        /// Female gender of a user.
        Female = 2
    }
}
