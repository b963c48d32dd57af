/*
 * VOD recommendation tile that adds the first and last episode, written to JSON under the short
 * names fep and lep.
 */
using Dordenor.Belberel.Tiles.Denormalization;
using Dordenor.Belberel.Vod.Tiles.Contracts;
using Newtonsoft.Json;

namespace VellaTix.Contracts.Messages
{
    public class VellaTixVodRecommendationTile : VellaTixVodTile
    {
        [JsonProperty("lep")]
        public TileEpisode LastEpisode { get; set; }

        [JsonProperty("fep")]
        public TileEpisode FirstEpisode { get; set; }
    }
}
