/*
 * Contract for a VOD tile that joins the episode, series, collection content, time marker and
 * guest-play tile contracts with its own metadata. Its collections are get-only IList properties,
 * so an implementer supplies each list and callers change its contents rather than replace it.
 * ISeriesInfoDto is reached both directly and through IEpisodeTile, and C# still counts it as one
 * interface to implement.
 */
using System;
using System.Collections.Generic;
using VellaTix.Sdk.Abstractions.Contracts.Messages;

namespace VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects
{
    public interface IVodTileDto : IEpisodeTile, ISeriesInfoDto, ICollectionContentTileDto, IMediaFileTimeMarkerTile, IGuestCanPlayTile
    {
        string Subtitle { get; set; }
        int? Year { get; set; }
        int? DurationSeconds { get; set; }
        string DistributorName { get; set; }
        string DistributorCodename { get; set; }
        IList<TilePublicationPeriod> Publication { get; }
        DateTimeOffset PublishDate { get; set; }
        DateTimeOffset EndPublishDate { get; set; }
        IList<TileCategory> Categories { get; }
        IList<TileImage> Images { get; }
        IList<TileToplist> Toplists { get; }
        IList<string> ProductCodenames { get; }
        bool IsRegionRestrictionEnabled { get; set; }
        IList<TileRegionRestriction> RegionRestrictions { get; }
        IList<TilePerson> People { get; }
        IList<TileCountry> Countries { get; }
        IList<BaseTileDto> RelatedTiles { get; }
        IList<MediaFileResultDto> MediaFiles { get; }
        double? FilmwebRating { get; set; }
        int? FacebookLikeCounts { get; set; }
        int? YoutubeWatchCounts { get; set; }
        IList<TileQualityLevelDto> QualityLevels { get; }
        /// <summary>
        /// Unlike PublishDate and EndPublishDate, the premiere date is nullable, so a tile can have
        /// none.
        /// </summary>
        DateTimeOffset? PremiereDate { get; set; }
        int PremiereDateOrder { get; set; }
    }
}
