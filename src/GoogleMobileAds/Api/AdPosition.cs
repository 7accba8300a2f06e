/*
 * Screen anchors for ads, starting with Top as 0.
 */
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    /// The position of the ad.
    public enum AdPosition
    {
        Top = 0,  // Top
        /// <summary>
        /// Implicitly numbered, so Bottom is 1 and BottomRight is 5.
        /// </summary>
        Bottom,  // Bottom
        TopLeft,  // Top left corner 
        TopRight,  // Top right corner 
        BottomLeft,  // Bottom left corner 
        BottomRight,  // Bottom right corner
    }
}
