/*
 * Realm object that stores one VOD tile under a unique Id. It implements the tile interfaces, so
 * the same stored object serves code written against IVodTileDto, IVellaTixVodTileDto,
 * IMediaContentTileDto, IMediaFilesTileDto or IBaseTileDto. It holds scalars with setters,
 * getter-only Realm lists for related items such as people, countries, related tiles, media files,
 * purchase options and tracks, and single linked objects for series, season and the neighbouring
 * episodes.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects.Tiles
{
    using VellaTix.Sdk.Abstractions.Contracts.Messages;
    using Realms;
    using System;
    using System.Collections.Generic;
    using VellaTix.Contracts.Messages;

    /// <summary>
    /// A stored VOD tile ("vod"), as the tiles call returns it.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class VellaTixVodTileDto : RealmObject, IVodTileDto, IVellaTixVodTileDto, IMediaContentTileDto, IMediaFilesTileDto, IBaseTileDto
    {
        /// <summary>
        /// Id is the Realm primary key. Realm maps property names to its schema, so renaming any
        /// property here changes what is stored and needs a migration of existing data.
        /// </summary>
        [PrimaryKey]
        public string Id { get; set; }
        public string Subtitle { get; set; }
        public int? Year { get; set; }
        public int? DurationSeconds { get; set; }
        public string DistributorName { get; set; }
        public string DistributorCodename { get; set; }
        /// <summary>
        /// Publication, categories, images, toplists, product codenames and region restrictions are
        /// getter-only lists, filled by adding to the instances Realm provides.
        /// </summary>
        public IList<TilePublicationPeriod> Publication { get; }
        public DateTimeOffset PublishDate { get; set; }
        public DateTimeOffset EndPublishDate { get; set; }
        public IList<TileCategory> Categories { get; }
        public IList<TileImage> Images { get; }
        public IList<TileToplist> Toplists { get; }
        public IList<string> ProductCodenames { get; }
        public bool IsRegionRestrictionEnabled { get; set; }
        public IList<TileRegionRestriction> RegionRestrictions { get; }
        public IList<TilePerson> People { get; }
        public IList<TileCountry> Countries { get; }
        /// <summary>
        /// Related items of every kind sit in one list typed as BaseTileDto.
        /// </summary>
        public IList<BaseTileDto> RelatedTiles { get; }
        public IList<MediaFileResultDto> MediaFiles { get; }
        public double? FilmwebRating { get; set; }
        public int? FacebookLikeCounts { get; set; }
        public int? YoutubeWatchCounts { get; set; }
        public IList<TileQualityLevelDto> QualityLevels { get; }
        public DateTimeOffset? PremiereDate { get; set; }
        public int PremiereDateOrder { get; set; }
        /// <summary>
        /// Episode data: this flag, plus Season, Series, EpisodeNumber and the links to the next
        /// and previous episodes; each reference stays null when absent.
        /// </summary>
        public bool IsEpisode { get; set; }
        public TileSeason Season { get; set; }
        public TileEpisodeDto NextEpisode { get; set; }
        public TileEpisodeDto PreviousEpisode { get; set; }
        public int? EpisodeNumber { get; set; }
        public TileSeriesDto Series { get; set; }
        public IList<CollectionContentTileDto> Collections { get; }
        public IList<TileMediaFileTimeMarker> MediaFileTimeMarkers { get; }
        public IList<GuestCanPlayItem> GuestCanPlay { get; }
        /// <summary>
        /// Implements IVellaTixVodTileDto.CatchupInfo with the same settable property.
        /// </summary>
        public CatchupInfo CatchupInfo { get; set; }
        public string Title { get; set; }
        public string OrginalTitle { get; set; }
        public string Description { get; set; }
        public string ShortDescription { get; set; }
        public string TinyDescription { get; set; }
        /// <summary>
        /// AgeRating is nullable, so a tile can carry no rating at all, which is distinct from a
        /// rating of zero.
        /// </summary>
        public int? AgeRating { get; set; }
        public bool IsAdultContent { get; set; }
        /// <summary>
        /// Purchase options, subtitles and audio tracks are also Realm lists with only a getter.
        /// </summary>
        public IList<TilePurchaseOption> PurchaseOptions { get; }
        public bool CanBuyInSvod { get; set; }
        public IList<TileMediaTrackDto> AvailableSubtitles { get; }
        public IList<TileMediaTrackDto> AvailableAudioTracks { get; }
        public bool VisibleOnlyIfBought { get; set; }
        public TilePlayCounts PlayCounts { get; set; }
        public bool HasPlayableStream { get; set; }
        public bool HasAudioDescription { get; set; }
        public bool HasSignLanguage { get; set; }
        public bool HasSubtitles { get; set; }
        public string SeoKeywords { get; set; }
        public string SeoDescription { get; set; }
        public string SeoTitle { get; set; }
        public string RobotTags { get; set; }
        public DisabledPlayerFeatures DisabledPlayerFeatures { get; set; }
        public string Type { get; set; }
        public int OriginEntityId { get; set; }
        public string Codename { get; set; }
        public IDictionary<string, string> TranslatedCodenames { get; }
        /// <summary>
        /// Fingerprint is a plain string stored with the tile; nothing in this class computes or
        /// checks it.
        /// </summary>
        public string Fingerprint { get; set; }
    }
}
