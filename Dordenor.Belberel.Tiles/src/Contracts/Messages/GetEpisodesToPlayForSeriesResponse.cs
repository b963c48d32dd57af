/*
 * Response holding TileEpisode values keyed by string, on top of the ServiceResponse base.
 */
using System.Collections.Generic;
using Dordenor.Common;
using Dordenor.Belberel.Tiles.Denormalization;

namespace Dordenor.Belberel.Tiles.Contracts.Messages
{
    public class GetEpisodesToPlayForSeriesResponse : ServiceResponse
    {
        public GetEpisodesToPlayForSeriesResponse()
        {
            // Starts as an empty dictionary so readers can add or enumerate entries without a null
            // check.
            EpisodesToPlay = new Dictionary<string, TileEpisode>();
        }

        public Dictionary<string, TileEpisode> EpisodesToPlay { get; set; }
    }
}
