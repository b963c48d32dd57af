/*
 * EPG programme tile contract holding schedule times, episode identifiers, blackout, publication,
 * region and PPV data. It extends IBlackoutedDto and IMediaFileTimeMarkerTile and redeclares
 * IsBlackouted with new, so one implicit property serves both views.
 */
using VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects.Tiles;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using System;
using System.Collections.Generic;
using System.IO.Pipes;

namespace VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects
{
    public interface IEpgProgramTileDto : IBlackoutedDto, IMediaFileTimeMarkerTile
    {
        string Subtitle { get; set; }

        int? Date { get; set; }

        string SeriesId { get; set; }

        string EpisodeId { get; set; }

        /// <summary>
        /// Episode and season numbers are strings here, whereas IUserTileEpisodeDto uses int?, so
        /// mapping between the two needs parsing.
        /// </summary>
        string EpisodeNumber { get; set; }

        string SeasonNumber { get; set; }

        bool IsPreviouslyShown { get; set; }

        bool IsLive { get; set; }

        bool IsLiveEvent { get; set; }

        new bool IsBlackouted { get; set; }

        IList<TileBlackoutPeriod> Blackout { get; }

        /// <summary>
        /// Start and Stop are required, while DurationSeconds is nullable and not derived from
        /// them. Implementers must keep the values consistent themselves: for example, a Start of
        /// 20:00 and a Stop of 21:30 give 5400 seconds.
        /// </summary>
        DateTimeOffset Start { get; set; }

        DateTimeOffset Stop { get; set; }

        int? DurationSeconds { get; set; }

        TileChannel TileChannel { get; set; }

        IList<TileCategory> Categories { get; }

        IList<TilePublicationPeriod> Publication { get; }

        DateTimeOffset PublishDate { get; set; }

        DateTimeOffset EndPublishDate { get; set; }

        new IList<TileImage> Images { get; }

        new IList<TileToplist> Toplists { get; }

        IList<TilePerson> People { get; }

        IList<TileCountry> Countries { get; }

        bool IsRegionRestrictionEnabled { get; set; }

        IList<TileRegionRestriction> RegionRestrictions { get; }

        IList<string> ProductCodenames { get; }

        bool IsTimeshiftEnabled { get; set; }

        int? TimeshiftSeconds { get; set; }

        bool IsPpv { get; set; }

        /// <summary>
        /// Both PPV availability bounds are nullable, so the window can be left open at either end.
        /// </summary>
        DateTimeOffset? PpvPlayerAvailabilityStartDate { get; set; }

        DateTimeOffset? PpvPlayerAvailabilityEndDate { get; set; }

        bool IsInTransactionSystem { get; set; }

        new IList<BaseTileDto> RelatedTiles { get; }

        TileAnalytics Analytics { get; set; }

        bool HideInEpg { get; set; }

        new IList<MediaFileResultDto> MediaFiles { get; }

        new IList<CollectionContentTileDto> Collections { get; }

        new IList<TileQualityLevelDto> QualityLevels { get; }
    }
}
