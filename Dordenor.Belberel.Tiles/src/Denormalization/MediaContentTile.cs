using System.Collections.Generic;
using Dordenor.ResourceStrings.Contracts;
using Newtonsoft.Json;

namespace Dordenor.Belberel.Tiles.Denormalization
{
    /// <summary>
    /// Base of the media content tiles (vod, series, season, collection, channel, program).
    /// </summary>
    public class MediaContentTile : BaseTile, IPurchaseOptionsTile
    {
        [JsonProperty("vpo")]
        public List<TilePurchaseOption> PurchaseOptions { get; set; }

        [JsonProperty("cbis")]
        public bool CanBuyInSvod { get; set; }

        [JsonProperty("mdt")]
        public TranslationDictionary Translations { get; set; }

        [JsonProperty("mhps")]
        public bool HasPlayableStream { get; set; }
    }
}
