using System.Collections.Generic;
using VellaTix.Sdk.Abstractions.Data.AgeRating;

namespace VellaTix.Sdk.XF.Controls
{
    /// <summary>
    /// The Polish age rating scale (all ages, 7, 12, 16, 18), drawn as text in the default font:
    /// AgeRatingIcon's configuration when the app sets none in its resources.
    /// </summary>
    public class PolishAgeRatingConfiguration : IAgeRatingConfiguration
    {
        public bool IsAgeRatingEnabled => true;

        public string FontFamily => null;

        public string LogoSource => null;

        public Dictionary<string, string> AgeRatingsMap { get; } = new Dictionary<string, string>
        {
            ["0"] = "BO",
            ["7"] = "7",
            ["12"] = "12",
            ["16"] = "16",
            ["18"] = "18"
        };
    }
}
