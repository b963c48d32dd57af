using System;
using Newtonsoft.Json;

namespace Dordenor.Belberel.Tiles.Denormalization
{
    /// <summary>
    /// When a tile is published on a platform.
    /// </summary>
    public class TilePublicationPeriod
    {
        [JsonProperty(PropertyName = "pc")]
        public string PlatformCodename { get; set; }

        [JsonProperty(PropertyName = "f")]
        public DateTimeOffset From { get; set; }

        [JsonProperty(PropertyName = "t")]
        public DateTimeOffset To { get; set; }
    }
}
