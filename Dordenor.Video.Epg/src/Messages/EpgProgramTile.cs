/*
 * Program tile for the EPG: a MediaContentTile implementing fourteen tile interfaces, with episode
 * and season data, live and repeat flags, blackout periods, the broadcast window, Ppv
 * availability, related tiles, media files and time markers. Subtitle is the only member with
 * logic, because its reads go through TranslationHelper with this tile's Translations. Three
 * obsolete read-only aliases, SubTitle, EpisodeNum and SeasonNum, repeat newer properties under
 * older JSON keys, so serialization writes both sets of keys.
 */
using Dordenor.Belberel.Tiles.Denormalization;
using Dordenor.Belberel.Tiles.Messages;
using Dordenor.ResourceStrings.Contracts;
using Dordenor.Video.Contracts.Messages;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Dordenor.Video.Epg.Messages
{
    public class EpgProgramTile : MediaContentTile,
        ICategorizedTile,
        IPublishedTile,
        IManyImagesTile,
        IToplistedTile,
        IPeopleTile,
        ICountriesTile,
        IRegionRestrictedTile,
        IProductedTile,
        IRelatedTile,
        IAnalyticTile,
        IMediaFilesTile,
        IMediaFileTimeMarkerTile,
        ICollectionContentTile,
        IQualityLeveledTile
    {
        /// <summary>
        /// Raw, untranslated subtitle. Only the Subtitle setter writes it, and only the Subtitle
        /// getter reads it, passing it to TranslationHelper.Translate.
        /// </summary>
        private string subtitle;

        /// <summary>
        /// Подзаголовок, название серии
        /// </summary>
        [JsonProperty("este")]
        [Obsolete("Use Subtitle as a single word")]
        public string SubTitle
        {
            // Getter-only, so Newtonsoft.Json writes the translated subtitle under este but never
            // sets it when reading; incoming values must arrive under es.
            get => Subtitle;
        }

        /// <summary>
        /// Reads and writes are not symmetric: the setter stores the raw value, but the getter
        /// returns whatever TranslationHelper yields, so a value set here can read back
        /// differently.
        /// </summary>
        [JsonProperty("es")]
        public string Subtitle
        {
            // The key passed is nameof(this.SubTitle), the string SubTitle with a capital T, not
            // Subtitle. The getter runs on every read, including serialization of both es and
            // este.
            get => TranslationHelper.Translate(this.Translations, nameof(this.SubTitle), subtitle);
            set => this.subtitle = value;
        }

        /// <summary>
        /// Год производства
        /// </summary>
        [JsonProperty("ed")]
        public int? Date { get; set; }

        #region Info of episode and season
        /// <summary>
        /// Идентификатор сериала (внешний)
        /// </summary>
        [JsonProperty("esi")]
        public string SeriesId { get; set; }

        /// <summary>
        /// Episode ID
        /// </summary>
        [JsonProperty("eei")]
        public string EpisodeId { get; set; }

        /// <summary>
        /// Episode number
        /// </summary>
        [JsonProperty("een")]
        [Obsolete("Use EpisodeNumber")]
        public string EpisodeNum
        {
            // Read-only alias of EpisodeNumber, serialized under een as well as en and never
            // populated on deserialization.
            get { return EpisodeNumber; }
        }

        [JsonProperty("en")]
        public string EpisodeNumber { get; set; }

        /// <summary>
        /// Season number
        /// </summary>
        [JsonProperty("esn")]
        [Obsolete("Use SeasonNumber")]
        public string SeasonNum
        {
            // The same alias pattern for SeasonNumber, written under esn beside sn.
            get { return SeasonNumber; }
        }

        [JsonProperty("sn")]
        public string SeasonNumber { get; set; }
        #endregion

        /// <summary>
        /// Повтор
        /// </summary>
        [JsonProperty("eips")]
        public bool IsPreviouslyShown { get; set; }

        /// <summary>
        /// Прямая трансляция
        /// </summary>
        [JsonProperty("eil")]
        public bool IsLive { get; set; }

        /// <summary>
        /// Прямая трансляция - Событие
        /// </summary>
        [JsonProperty("ile")]
        public bool IsLiveEvent { get; set; }

        [JsonProperty("eib")]
        public bool IsBlackouted { get; set; }

        [JsonProperty("eb")]
        public List<TileBlackoutPeriod> Blackout { get; set; }

        /// <summary>
        /// Time the program starts
        /// </summary>
        [JsonProperty("est")]
        public DateTimeOffset Start { get; set; }

        /// <summary>
        /// Time the program stops
        /// </summary>
        [JsonProperty("esp")]
        public DateTimeOffset Stop { get; set; }

        /// <summary>
        /// DurationSeconds is stored on its own, and nothing here computes it from Start and Stop.
        /// A 20:00 to 21:30 program carries 5400 only if the producer sets that value.
        /// </summary>
        [JsonProperty("eds")]
        public int DurationSeconds { get; set; }

        [JsonProperty("etc")]
        public TileChannel TileChannel { get; set; }

        #region properties of ICategorizedTileMessage
        /// <summary>
        /// Categories use the key eca here, not ec as in EpgChannelTile, and collections use epcl
        /// rather than eccl, so the two tile types do not share these keys.
        /// </summary>
        [JsonProperty("eca")]
        public List<TileCategory> Categories { get; set; }
        #endregion

        #region properties of IPublishedTileMessage
        /// <summary>
        /// The Publication periods sit beside the single PublishDate and EndPublishDate values;
        /// nothing in this class derives one from the other.
        /// </summary>
        [JsonProperty("ep")]
        public List<TilePublicationPeriod> Publication { get; set; }

        /// <summary>
        /// Время, когда тайл станет опубликованным
        /// </summary>
        [JsonProperty("epd")]
        public DateTimeOffset PublishDate { get; set; }

        /// <summary>
        /// Время, когда тайл станет неопубликованным
        /// </summary>
        [JsonProperty("eepd")]
        public DateTimeOffset EndPublishDate { get; set; }
        #endregion

        #region properties of IManyImagesTileMessage
        [JsonProperty("ei")]
        public List<TileImage> Images { get; set; }
        #endregion

        #region properties of IToplistedTileMessage
        [JsonProperty("et")]
        public List<TileToplist> Toplists { get; set; }
        #endregion

        #region properties of IPeopleTileMessage
        [JsonProperty("epp")]
        public List<TilePerson> People { get; set; }
        #endregion

        #region properties of ICountriesTileMessage
        [JsonProperty("eco")]
        public List<TileCountry> Countries { get; set; }
        #endregion

        #region properties of IRegionRestrictedTileMessage
        [JsonProperty("eirre")]
        public bool IsRegionRestrictionEnabled { get; set; }

        [JsonProperty("err")]
        public List<TileRegionRestriction> RegionRestrictions { get; set; }
        #endregion

        #region properties of IProductedTileMessage
        [JsonProperty("epc")]
        public List<string> ProductCodenames { get; set; }
        #endregion

        #region properties of IMediaContentTileMessage
        [JsonProperty("eite")]
        public bool IsTimeshiftEnabled { get; set; }

        [JsonProperty("ets")]
        public int? TimeshiftSeconds { get; set; }
        #endregion

        #region properties of IMediaContentTileMessage
        /// <summary>
        /// IsPpv, the two Ppv player availability dates and IsInTransactionSystem are independent
        /// values. The dates are nullable, so a missing bound is null rather than a default
        /// DateTimeOffset.
        /// </summary>
        [JsonProperty("eisppv")]
        public bool IsPpv { get; set; }

        [JsonProperty("eppasd")]
        public DateTimeOffset? PpvPlayerAvailabilityStartDate { get; set; }

        [JsonProperty("eppaed")]
        public DateTimeOffset? PpvPlayerAvailabilityEndDate { get; set; }
        #endregion

        #region properties of IMediaContentTileMessage
        [JsonProperty("eiits")]
        public bool IsInTransactionSystem { get; set; }
        #endregion

        #region properties of IRelatedTile
        /// <summary>
        /// Typed as BaseTile, so the list can hold any tile type derived from it.
        /// </summary>
        [JsonProperty("beltetec")]
        public List<BaseTile> RelatedTiles { get; set; }
        #endregion

        #region properties of IAnalyticTileMessage
        [JsonProperty("anc")]
        public TileAnalytics Analytics { get; set; }
        #endregion

        [JsonProperty("hie")]
        public bool HideInEpg { get; set; }

        /// <summary>
        /// Unlike in EpgChannelTile, MediaFiles here has an explicit key, emf.
        /// </summary>
        [JsonProperty("emf")]
        public List<MediaFileResult> MediaFiles { get; set; }

        [JsonProperty("emftm")]
        public List<TileMediaFileTimeMarker> MediaFileTimeMarkers { get; set; }

        #region properties of ICollectionContentTile
        [JsonProperty("epcl")]
        public List<CollectionContentTile> Collections { get; set; }
        #endregion

        [JsonProperty("eql")]
        public List<TileQualityLevel> QualityLevels { get; set; }
    }
}
