/*
 * Unknown is 0, so an unset Gender reads as Unknown.
 */
namespace GoogleMobileAds.Api
{
    /// The gender of the user used for ad targeting.
    public enum Gender
    {
        Unknown = 0,
        Male = 1,
        Female = 2,
    }
}
