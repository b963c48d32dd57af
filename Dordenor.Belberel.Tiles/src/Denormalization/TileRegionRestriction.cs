using Newtonsoft.Json;

namespace Dordenor.Belberel.Tiles.Denormalization
{
    /// <summary>
    /// A region a tile is restricted to.
    /// </summary>
    public class TileRegionRestriction
    {
        [JsonProperty("n")]
        public string Name { get; set; }

        [JsonProperty("c")]
        public string Codename { get; set; }
    }
}
