namespace GoogleMobileAds.Api
{
    // Gender targeting option.
    public enum Gender
    {
        // Unknown gender targeting.
        Unknown,
        // Male gender targeting.
        Male,
        // Female gender targeting.
        Female,
    }
}
