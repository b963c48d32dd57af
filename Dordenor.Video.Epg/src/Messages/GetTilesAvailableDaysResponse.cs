/*
 * Response giving one From to To date range, serialized under f and t.
 */
using Dordenor.Common;
using Newtonsoft.Json;
using System;

namespace Dordenor.Video.Epg.Messages
{
    public class GetTilesAvailableDaysResponse : ServiceResponse
    {
        [JsonProperty("f")]
        public DateTimeOffset From { get; set; }

        [JsonProperty("t")]
        public DateTimeOffset To { get; set; }
    }
}
