using System.Collections.Generic;
using System.Text.RegularExpressions;
using Dordenor.Sdk.Portable.Infrastructure;

namespace Dordenor.Sdk.Portable.Sentry.Logging
{
    /// <summary>
    /// Masks user tokens (Token..., TokenValue, UserToken followed by a GUID) in text that leaves
    /// the app, then runs any further filters in the order they were added.
    /// </summary>
    public class LogScrubber : IScrubber
    {
        private static readonly Regex TokenRegex = new Regex(DordenorSdkConstants.Other.TokenReplaceRegex, RegexOptions.IgnoreCase);

        public List<IFilter> Filters { get; } = new List<IFilter>();

        public string Scrub(string input)
        {
            if (string.IsNullOrEmpty(input))
            {
                return input;
            }

            var output = TokenRegex.Replace(input, "$1********");

            foreach (var filter in Filters)
            {
                output = filter.Filter(output);
            }

            return output;
        }
    }
}
