namespace GoogleMobileAds.Api
{
    // Represents options for indicating the user's gender.
    public enum Gender
    {
        // The user's gender is unknown.
        Unknown,
        // The user is male.
        Male,
        // The user is female.
        Female,
    }
}
