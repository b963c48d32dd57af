using VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    /// <summary>
    /// Also inherits ISeriesInfoDto, so an episode tile carries series data.
    /// </summary>
    public interface IEpisodeTile : ISeriesInfoDto
    {
        /// <summary>
        /// True value means that Movie is Episode, false - Series
        /// </summary>
        bool IsEpisode { get; set; }
        /// <summary>
        /// Season holding this episode.
        /// </summary>
        TileSeason Season { get; set; }
        TileEpisodeDto NextEpisode { get; set; }
        TileEpisodeDto PreviousEpisode { get; set; }

        /// <summary>
        /// This value from CMS has value even if Episode isn't VOD.
        /// </summary>
        int? EpisodeNumber { get; set; }
    }
}
