using System;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Enum identifying the gender to be used in ad requests.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// The gender is unknown.
        /// </summary>
        Unknown,

        /// <summary>
        /// The gender is male.
        /// </summary>
        Male,

        /// <summary>
        /// The gender is female.
        /// </summary>
        Female,
    }

    /// <summary>
    /// Preset screen anchors for banner placement; the explicit values must match the native side.
    /// </summary>
    public enum AdPosition
    {
        Top = 0,
        Bottom = 1,
        TopLeft = 2,
        TopRight = 3,
        BottomLeft = 4,
        BottomRight = 5,
        Center = 6
    }

    /// <summary>
    /// Enum specifying formatting options for native ads.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// Specifies a custom native ad format defined by a template.
        /// </summary>
        CustomTemplate,
    }
}
