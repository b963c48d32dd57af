using System;
using Newtonsoft.Json;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    /// <summary>
    /// Response with the day range for which tiles exist, sent under the short JSON names f and t.
    /// With From at midnight of day N and To at midnight of day N+3, days N, N+1 and N+2 are
    /// covered and To itself is outside the range.
    /// </summary>
    public class GetTilesAvailableDaysResponse : ServiceResponse
    {
        /// <summary>
        /// Start of the range, inclusive (day starts at 00:00:00 in the time zone that is currently active in environment)
        /// </summary>
        [JsonProperty("f")]
        public DateTimeOffset From { get; set; }
        /// <summary>
        /// End of the range, exclusive (day starts at 00:00:00 in the time zone that is currently active in environment)
        /// </summary>
        [JsonProperty("t")]
        public DateTimeOffset To { get; set; }
    }
}
