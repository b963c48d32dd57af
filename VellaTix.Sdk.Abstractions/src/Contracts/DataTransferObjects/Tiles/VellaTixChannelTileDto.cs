/*
 * Realm object that stores one channel tile locally, keyed by Id. Scalar fields have setters,
 * while list and dictionary fields are getter-only and filled by adding to the collections Realm
 * provides. Besides the common tile data, it carries channel flags for timeshift, catch-up days,
 * nPVR, local PVR, EPG visibility and blackout periods.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects.Tiles
{
    using VellaTix.Sdk.Abstractions.Contracts.Messages;
    using Realms;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// A stored channel tile ("chn"), as the tiles call returns it.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class VellaTixChannelTileDto : RealmObject, IVellaTixChannelTileDto
    {
        /// <summary>
        /// PrimaryKey makes Id unique among stored channel tiles, so writing a second object with
        /// the same Id either conflicts with or updates the stored one, depending on how it is
        /// added.
        /// </summary>
        [PrimaryKey]
        public string Id { get; set; }
        public string Title { get; set; }
        public string Type { get; set; }
        public int OriginEntityId { get; set; }
        public string Codename { get; set; }
        /// <summary>
        /// The codename dictionary, like the lists, cannot be assigned; its entries are added to
        /// the instance Realm provides.
        /// </summary>
        public IDictionary<string, string> TranslatedCodenames { get; }
        public string Fingerprint { get; set; }
        public ContentAccessType ContentAccessType { get; set; }
        public bool IsBlackouted { get; set; }
        public IList<TileBlackoutPeriod> Blackout { get; }
        public int? StbPosition { get; set; }
        public int OrderNumber { get; set; }
        public IList<TileCategory> Categories { get; }
        public TileCategory ChannelCategory { get; set; }
        public IList<TilePublicationPeriod> Publication { get; }
        public DateTimeOffset PublishDate { get; set; }
        /// <summary>
        /// EndPublishDate is not nullable here, so every stored channel tile holds some end date.
        /// </summary>
        public DateTimeOffset EndPublishDate { get; set; }
        public IList<TileImage> Images { get; }
        public IList<TileToplist> Toplists { get; }
        public IList<string> ProductCodenames { get; }
        public bool IsRegionRestrictionEnabled { get; set; }
        public IList<TileRegionRestriction> RegionRestrictions { get; }
        public bool IsTimeshiftEnabled { get; set; }
        public int? TimeshiftSeconds { get; set; }
        public TileAnalytics Analytics { get; set; }
        public bool HideInEpg { get; set; }
        public IList<CollectionContentTileDto> Collections { get; }
        public IList<TileQualityLevelDto> QualityLevels { get; }
        public IList<MediaFileResultDto> MediaFiles { get; }
        public bool IsCatchupEnabled { get; set; }
        public int CatchupDays { get; set; }
        public bool IsNpvrEnabled { get; set; }
        public bool IsLocalPvrEnabled { get; set; }
        public bool IsVod2Live { get; set; }
        /// <summary>
        /// These two flags are nullable, which gives them an unset state alongside true and false.
        /// </summary>
        public bool? IsTimeshiftEnabledForCatchup { get; set; }
        public bool? IsTimeshiftEnabledForNpvr { get; set; }
    }
}
