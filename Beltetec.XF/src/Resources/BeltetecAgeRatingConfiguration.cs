/*
 * Supplies age-rating settings: ratings are enabled, a font family is named, and AgeRatingsMap
 * pairs each rating key with another string. The map is rebuilt as a new dictionary on every read.
 */
using System.Collections.Generic;
using VellaTix.Sdk.Abstractions.Data.AgeRating;

namespace Beltetec.XF.Resources
{
    public class BeltetecAgeRatingConfiguration : IAgeRatingConfiguration
    {
        public bool IsAgeRatingEnabled => true;

        public string FontFamily => "AgeRatingFontGr";

        public string LogoSource { get; }

        public Dictionary<string, string> AgeRatingsMap => new Dictionary<string, string>
        {
            { "0", "0" },
            { "8", "1" },
            { "12", "2" },
            { "16", "6" },
            { "18", "8" },
        };
    }
}
