/*
 * Contract for a tile with its list of seasons plus its first and last episodes.
 */
using System.Collections.Generic;

namespace Dordenor.Belberel.Tiles.Denormalization
{
    public interface ISeasonTile
    {
        List<TileSeason> Seasons { get; set; }
        TileEpisode FirstEpisode { get; set; }
        TileEpisode LastEpisode { get; set; }
    }
}
