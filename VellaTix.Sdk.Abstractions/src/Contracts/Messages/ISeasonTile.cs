/*
 * Series contract with a season list plus first and last episodes, all settable, with episodes
 * typed as TileEpisodeDto from the DataTransferObjects namespace.
 */
using VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects;
using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public interface ISeasonTile
    {
        List<TileSeason> Seasons { get; set; }
        TileEpisodeDto FirstEpisode { get; set; }
        TileEpisodeDto LastEpisode { get; set; }
    }
}
