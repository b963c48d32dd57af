/*
 * Contract for episode data on a tile: series, season, next and previous episodes, number and
 * premiere date.
 */
using System;

namespace Dordenor.Belberel.Tiles.Denormalization
{
    public interface IEpisodeTile
    {
        bool IsEpisode { get; set; }
        TileSeries Series { get; set; }
        TileSeason Season { get; set; }
        TileEpisode NextEpisode { get; set; }
        TileEpisode PreviousEpisode { get; set; }
        /// <summary>
        /// EpisodeNumber and PremiereDate are nullable, while PremiereDateOrder is a plain int.
        /// </summary>
        int? EpisodeNumber { get; set; }
        DateTimeOffset? PremiereDate { get; set; }
        int PremiereDateOrder { get; set; }
    }
}
