/*
 * User-facing episode summary holding numbers, an image, titles, publication dates and region
 * restrictions.
 */
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using System;
using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects
{
    public interface IUserTileEpisodeDto
    {
        /// <summary>
        /// Nullable ints here, while IEpgProgramTileDto keeps episode and season numbers as
        /// strings.
        /// </summary>
        int? EpisodeNumber { get; set; }

        int? SeasonNumber { get; set; }

        TileImage Image { get; set; }

        DateTimeOffset PublishDate { get; set; }

        /// <summary>
        /// Nullable, unlike PublishDate, so an episode can have no publication end.
        /// </summary>
        DateTimeOffset? EndPublishDate { get; set; }

        string Title { get; set; }

        string ShortDescription { get; set; }

        string Subtitle { get; set; }

        bool IsRegionRestrictionEnabled { get; set; }

        IList<TileRegionRestriction>
            RegionRestrictions
        { get; }
    }
}
