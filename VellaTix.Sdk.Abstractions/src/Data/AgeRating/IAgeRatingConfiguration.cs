/*
 * Holds age-rating display settings: an enable switch, a font family, a logo source and a
 * string-to-string ratings map.
 */
using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.Data.AgeRating
{
    public interface IAgeRatingConfiguration
    {
        bool IsAgeRatingEnabled { get; }
        string FontFamily { get; }
        string LogoSource { get; }
        Dictionary<string, string> AgeRatingsMap { get; }
    }
}
