/*
 * Describes a video-on-demand tile: texts, images, media files, tracks, people, categories,
 * purchase options, region restrictions, season and series links, and its neighbouring episodes.
 * No member carries a JsonProperty key, so all are serialized under their C# names unless the
 * serializer's naming strategy changes them. It also implements ITileFreeAccessMode.
 */
using System;
using System.Collections.Generic;
using VellaTix.Sdk.Abstractions.Models;
using Dordenor.Belberel.Tiles.Denormalization;
using TileSeason = VellaTix.Sdk.Abstractions.Contracts.Messages.TileSeason;

namespace VellaTix.Sdk.Abstractions.DataModels
{
    public class VodDataModel : BaseTileDataModel, ITileFreeAccessMode
    {
        public int? AgeRating { get; set; }

        public TileAnalytics Analytics { get; set; }

        public List<TileMediaTrack> AvailableAudioTracks { get; set; }

        public List<TileMediaTrack> AvailableSubtitles { get; set; }

        public CatchupInfoDataModel CatchupInfo { get; set; }

        public List<CategoryDataModel> Categories { get; set; }

        public List<CollectionContentDataModel> Collections { get; set; }

        public List<CountryDataModel> Countries { get; set; }

        /// <summary>
        /// Nullable here, so a missing duration stays null rather than reading as 0 seconds.
        /// </summary>
        public int? DurationSeconds { get; set; }

        /// <summary>
        /// Not nullable, so a missing end publish date becomes the default DateTimeOffset value;
        /// PublishDate behaves the same, while PremiereDate is nullable and stays null.
        /// </summary>
        public DateTimeOffset EndPublishDate { get; set; }

        public string EpisodeNumber { get; set; }

        public bool HasAudioDescription { get; set; }
        
        public bool HasPlayableStream { get; set; }

        /// <summary>
        /// Defaults to false unless set to true.
        /// </summary>
        public bool HasSignLanguage { get; set; }

        public bool HasSubtitles { get; set; }

        public List<ImageDataModel> Images { get; set; }

        public bool IsAdultContent { get; set; }

        public bool IsFreeAccess { get; set; }

        public bool IsRegionRestrictionEnabled { get; set; }

        /// <summary>
        /// Plain flags such as this one read as false when not set.
        /// </summary>
        public bool IsEpisode { get; set; }

        public List<MediaFileDataModel> MediaFiles { get; set; }

        /// <summary>
        /// Next and previous episodes are separate references, each left null when not supplied.
        /// </summary>
        public TileEpisodeDataModel NextEpisode { get; set; }

        public string OriginalTitle { get; set; }

        public List<TileQualityDataModel> QualityLevels { get; set; }

        public Dictionary<string, List<PersonDataModel>> People { get; set; }

        public TileEpisodeDataModel PreviousEpisode { get; set; }

        public List<string> ProductCodenames { get; set; }

        public DateTimeOffset PublishDate { get; set; }

        public List<TilePurchaseOptionDataModel> PurchaseOptions { get; set; }

        public List<TileRegionRestrictionDataModel> RegionRestrictions { get; set; }

        /// <summary>
        /// Season holds the aliased TileSeason object, while SeasonNumber below is a separate
        /// string.
        /// </summary>
        public TileSeason Season { get; set; }

        public string SeasonNumber { get; set; }

        public TileSeriesDataModel Series { get; set; }

        public string ShortDescription { get; set; }

        public string TinyDescription { get; set; }

        public string Title { get; set; }

        public string Subtitle { get; set; }

        public int? Year { get; set; }

        public DateTimeOffset? PremiereDate { get; set; }
    }
}
