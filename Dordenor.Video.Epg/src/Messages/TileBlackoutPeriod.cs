/*
 * Time window tied to one platform codename; Json.NET writes it with the short keys pc, f and t,
 * so C# renames keep the JSON shape unchanged.
 */
namespace Dordenor.Video.Epg.Messages
{
    using Newtonsoft.Json;

    using System;

    public class TileBlackoutPeriod
    {
        [JsonProperty(PropertyName = "pc")]
        public string PlatformCodename { get; set; }

        [JsonProperty(PropertyName = "f")]
        public DateTimeOffset From { get; set; }

        [JsonProperty(PropertyName = "t")]
        public DateTimeOffset To { get; set; }
    }
}
