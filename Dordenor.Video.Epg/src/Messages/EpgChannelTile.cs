/*
 * Channel tile for the EPG: a MediaContentTile that implements ten tile interfaces and carries
 * their data, such as publication periods, images, toplists, product codenames, region
 * restrictions, timeshift, analytics, collections, quality levels and media files. Every field
 * except MediaFiles has an explicit short JSON key.
 */
using Dordenor.Belberel.Tiles.Denormalization;
using Newtonsoft.Json;
using Dordenor.Video.Contracts.Messages;
using System;
using System.Collections.Generic;

namespace Dordenor.Video.Epg.Messages
{
    public class EpgChannelTile : MediaContentTile,
        IPublishedTile,
        ICategorizedTile,
        IManyImagesTile,
        IToplistedTile,
        IProductedTile,
        IRegionRestrictedTile,
        IAnalyticTile,
        ICollectionContentTile,
        IQualityLeveledTile,
        IMediaFilesTile
    {
        [JsonProperty("ecat")]
        public ContentAccessType ContentAccessType { get; set; }

        [JsonProperty("eib")]
        public bool IsBlackouted { get; set; }

        [JsonProperty("eb")]
        public List<TileBlackoutPeriod> Blackout { get; set; }

        /// <summary>
        /// The key esp holds StbPosition here, while EpgProgramTile uses esp for Stop, so a key is
        /// unique only within one type.
        /// </summary>
        [JsonProperty("esp")]
        public int? StbPosition { get; set; }

        [JsonProperty("eon")]
        public int OrderNumber { get; set; }

        [JsonProperty("ec")]
        public List<TileCategory> Categories { get; set; }

        [JsonProperty("ecc")]
        public TileCategory ChannelCategory { get; set; }

        [JsonProperty("ep")]
        public List<TilePublicationPeriod> Publication { get; set; }

        [JsonProperty("epd")]
        public DateTimeOffset PublishDate { get; set; }

        [JsonProperty("eepd")]
        public DateTimeOffset EndPublishDate { get; set; }

        [JsonProperty("eim")]
        public List<TileImage> Images { get; set; }

        [JsonProperty("et")]
        public List<TileToplist> Toplists { get; set; }

        [JsonProperty("epc")]
        public List<string> ProductCodenames { get; set; }

        [JsonProperty("eirre")]
        public bool IsRegionRestrictionEnabled { get; set; }

        [JsonProperty("err")]
        public List<TileRegionRestriction> RegionRestrictions { get; set; }

        /// <summary>
        /// Nothing in this class ties the nullable TimeshiftSeconds to IsTimeshiftEnabled; either
        /// can be set without the other.
        /// </summary>
        [JsonProperty("eite")]
        public bool IsTimeshiftEnabled { get; set; }

        [JsonProperty("ets")]
        public int? TimeshiftSeconds { get; set; }

        [JsonProperty("anc")]
        public TileAnalytics Analytics { get; set; }

        [JsonProperty("hie")]
        public bool HideInEpg { get; set; }

        [JsonProperty("eccl")]
        public List<CollectionContentTile> Collections { get; set; }

        [JsonProperty("eql")]
        public List<TileQualityLevel> QualityLevels { get; set; }

        /// <summary>
        /// With no JsonProperty attribute, Newtonsoft.Json writes this under its own name,
        /// MediaFiles, unlike the short keys of the other fields.
        /// </summary>
        public List<MediaFileResult> MediaFiles { get; set; }
    }
}
