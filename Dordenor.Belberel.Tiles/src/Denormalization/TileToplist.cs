using System;
using Newtonsoft.Json;

namespace Dordenor.Belberel.Tiles.Denormalization
{
    /// <summary>
    /// A toplist the tile is on, with its place in it.
    /// </summary>
    public class TileToplist
    {
        [JsonProperty("c")]
        public string Codename { get; set; }

        [JsonProperty("on")]
        public int OrderNumber { get; set; }

        [JsonProperty("f")]
        public DateTimeOffset? From { get; set; }

        [JsonProperty("t")]
        public DateTimeOffset? To { get; set; }
    }
}
