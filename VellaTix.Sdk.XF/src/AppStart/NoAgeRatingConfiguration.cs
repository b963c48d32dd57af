using System.Collections.Generic;
using VellaTix.Sdk.Abstractions.Data.AgeRating;

namespace VellaTix.Sdk.XF.AppStart
{
    /// <summary>
    /// Age rating switched off: no badge font, no logo, no ratings.
    /// </summary>
    public class NoAgeRatingConfiguration : IAgeRatingConfiguration
    {
        public bool IsAgeRatingEnabled => false;

        public string FontFamily => null;

        public string LogoSource => null;

        public Dictionary<string, string> AgeRatingsMap { get; } = new Dictionary<string, string>();
    }
}
