using Dordenor.Video.Contracts.Messages;
using Newtonsoft.Json;

namespace Dordenor.Belberel.Tiles.Denormalization
{
    /// <summary>
    /// How a tile can be had on a platform: free access kind and the lowest price.
    /// </summary>
    public class TilePurchaseOption
    {
        [JsonProperty(PropertyName = "pc")]
        public string PlatformCodename { get; set; }

        [JsonProperty(PropertyName = "f")]
        public FreeAccessType FreeAccessType { get; set; }

        [JsonProperty(PropertyName = "mp")]
        public decimal? MinimumPrice { get; set; }

        [JsonProperty(PropertyName = "c")]
        public string Currency { get; set; }
    }
}
