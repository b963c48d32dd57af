/*
 * Analytics switch for a tile, serialized under the JSON key nur.
 */
using Newtonsoft.Json;

namespace Dordenor.Belberel.Tiles.Denormalization
{
    public class TileAnalytics
    {
        [JsonProperty(PropertyName = "nur")]
        public bool IsNuragoEnabled { get; set; }
    }
}
