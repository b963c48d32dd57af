/*
 * Holds one EPG program tile as a single object that is both read from JSON and stored locally by
 * Realm. Newtonsoft maps each public property to a short wire key, taken from the private
 * constants or written inline. Realm persists the same instance, with Id as its primary key. The
 * list and dictionary properties have no setters, so deserialization fills the instance's existing
 * collections rather than assigning new ones. The enum-typed player-feature setting is exposed
 * through a wrapper property, and its value lives in a private integer property.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects.Tiles
{
    using VellaTix.Sdk.Abstractions.Contracts.Messages;
    using Newtonsoft.Json;
    using Realms;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// AllMembers keeps every member through linking, including ones reached only by reflection.
    /// Realm and Json.NET touch members that way, and nothing else in this class references them.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class VellaTixProgramTileDto :
        RealmObject,
        IVellaTixProgramTileDto,
        IBaseTileDto,
        IEpgProgramTileDto,
        IProgramTileDto
    {
        #region Const

        /// <summary>
        /// Each constant is the JSON key its property reads and writes. Changing a value means
        /// payloads still using the old key no longer populate that property, and that property's
        /// value is then written under the new key.
        /// </summary>
        const string ContractNames_IsCatchupEnabled = "iice";

        const string ContractNames_IsNpvrEnabled = "iine";

        const string ContractNames_IsLocalPvrEnabled = "iilpe";

        const string ContractNames_CatchupAvailableTo = "icat";

        const string ContractNames_CatchupAvailableFrom = "icaf";

        const string ContractNames_IsTimeshiftEnabledForCatchup = "iitec";

        const string ContractNames_IsTimeshiftEnabledForNpvr = "iiten";

        const string ContractNames_IsSeriesRecordingEnabled = "isre";

        const string ContractNames_Subtitle = "es";

        const string ContractNames_Date = "ed";

        const string ContractNames_Blackout = "eb";

        const string ContractNames_SeriesId = "esi";

        const string ContractNames_EpisodeId = "eei";

        const string ContractNames_EpisodeNumber = "en";

        const string ContractNames_SeasonNumber = "sn";

        const string ContractNames_IsPreviouslyShown = "eips";

        const string ContractNames_IsLive = "eil";

        const string ContractNames_IsLiveEvent = "ile";

        const string ContractNames_IsBlackouted = "eib";

        const string ContractNames_Start = "est";

        const string ContractNames_Stop = "esp";

        const string ContractNames_DurationSeconds = "eds";

        const string ContractNames_TileChannel = "etc";

        const string ContractNames_Categories = "eca";

        const string ContractNames_Publication = "ep";

        const string ContractNames_PublishDate = "epd";

        const string ContractNames_EndPublishDate = "eepd";

        const string ContractNames_Images = "ei";

        const string ContractNames_Toplists = "et";

        const string ContractNames_People = "epp";

        const string ContractNames_Countries = "eco";

        const string ContractNames_IsRegionRestrictionEnabled = "eirre";

        const string ContractNames_RegionRestrictions = "err";

        const string ContractNames_ProductCodenames = "epc";

        const string ContractNames_IsTimeshiftEnabled = "eite";

        const string ContractNames_TimeshiftSeconds = "ets";

        const string ContractNames_IsPpv = "eisppv";

        const string ContractNames_PpvPlayerAvailabilityStartDate = "eppasd";

        const string ContractNames_PpvPlayerAvailabilityEndDate = "eppaed";

        const string ContractNames_IsInTransactionSystem = "eiits";

        const string ContractNames_RelatedTiles = "beltetec";

        const string ContractNames_Analytics = "anc";

        const string ContractNames_HideInEpg = "hie";

        const string ContractNames_MediaFiles = "emf";

        const string ContractNames_MediaFileTimeMarkers = "emftm";

        const string ContractNames_Collections = "epcl";

        const string ContractNames_QualityLevels = "eql";

        #endregion

        #region Methods

        /// <summary>
        /// Realm and Json.NET create instances through this parameterless constructor. Its own
        /// Preserve attribute keeps the linker from dropping it even though no code calls it
        /// directly.
        /// </summary>
        [Preserve]
        public VellaTixProgramTileDto()
        {
        }

        #endregion

        #region IVellaTixProgramTileDto

        /// <summary>
        /// Missing boolean keys leave the property false. Only the nullable flags further down can
        /// tell "not sent" apart from "sent as false".
        /// </summary>
        [JsonProperty(PropertyName = ContractNames_IsCatchupEnabled)]
        public bool IsCatchupEnabled { get; set; }

        [JsonProperty(PropertyName = ContractNames_IsNpvrEnabled)]
        public bool IsNpvrEnabled { get; set; }

        [JsonProperty(PropertyName = ContractNames_IsLocalPvrEnabled)]
        public bool IsLocalPvrEnabled { get; set; }

        [JsonProperty(PropertyName = ContractNames_IsSeriesRecordingEnabled)]
        public bool IsSeriesRecordingEnabled { get; set; }

        /// <summary>
        /// Both catch-up bounds are nullable, so an absent key leaves that side of the window null,
        /// not a default date.
        /// </summary>
        [JsonProperty(PropertyName = ContractNames_CatchupAvailableTo)]
        public DateTimeOffset? CatchupAvailableTo { get; set; }

        [JsonProperty(PropertyName = ContractNames_CatchupAvailableFrom)]
        public DateTimeOffset? CatchupAvailableFrom { get; set; }

        /// <summary>
        /// Both time-of-day values are excluded from JSON, so deserialization never sets them. They
        /// stay null unless other code assigns them, yet Realm still stores whatever is assigned.
        /// </summary>
        [JsonIgnore]
        public double? StartTimeOfDay { get; set; }

        [JsonIgnore]
        public double? StopTimeOfDay { get; set; }

        /// <summary>
        /// These nullable flags sit alongside the plain IsTimeshiftEnabled further down. A payload
        /// can leave them out, and they then stay null.
        /// </summary>
        [JsonProperty(PropertyName = ContractNames_IsTimeshiftEnabledForCatchup)]
        public bool? IsTimeshiftEnabledForCatchup { get; set; }

        [JsonProperty(PropertyName = ContractNames_IsTimeshiftEnabledForNpvr)]
        public bool? IsTimeshiftEnabledForNpvr { get; set; }

        [JsonProperty(PropertyName = ContractNames_Subtitle)]
        public string Subtitle { get; set; }

        [JsonProperty(PropertyName = ContractNames_Date)]
        public int? Date { get; set; }

        [JsonProperty(PropertyName = ContractNames_SeriesId)]
        public string SeriesId { get; set; }

        [JsonProperty(PropertyName = ContractNames_EpisodeId)]
        public string EpisodeId { get; set; }

        [JsonProperty(PropertyName = ContractNames_EpisodeNumber)]
        public string EpisodeNumber { get; set; }

        [JsonProperty(PropertyName = ContractNames_SeasonNumber)]
        public string SeasonNumber { get; set; }

        [JsonProperty(PropertyName = ContractNames_IsPreviouslyShown)]
        public bool IsPreviouslyShown { get; set; }

        [JsonProperty(PropertyName = ContractNames_IsLive)]
        public bool IsLive { get; set; }

        [JsonProperty(PropertyName = ContractNames_IsLiveEvent)]
        public bool IsLiveEvent { get; set; }

        [JsonProperty(PropertyName = ContractNames_IsBlackouted)]
        public bool IsBlackouted { get; set; }

        /// <summary>
        /// Get-only, like every list property here, so Realm can back it with a managed list. The
        /// JSON array's items are added into the list already on the instance.
        /// </summary>
        [JsonProperty(PropertyName = ContractNames_Blackout)]
        public IList<TileBlackoutPeriod> Blackout { get; }

        /// <summary>
        /// Start and Stop are non-nullable. A payload without them leaves default(DateTimeOffset),
        /// the minimum date with zero offset.
        /// </summary>
        [JsonProperty(PropertyName = ContractNames_Start)]
        public DateTimeOffset Start { get; set; }

        [JsonProperty(PropertyName = ContractNames_Stop)]
        public DateTimeOffset Stop { get; set; }

        /// <summary>
        /// Nothing here derives this from Start and Stop. A program from 20:00 to 21:30 would span
        /// 5400 seconds, but the property holds only what the payload sends, or null.
        /// </summary>
        [JsonProperty(PropertyName = ContractNames_DurationSeconds)]
        public int? DurationSeconds { get; set; }

        [JsonProperty(PropertyName = ContractNames_TileChannel)]
        public TileChannel TileChannel { get; set; }

        [JsonProperty(PropertyName = ContractNames_Categories)]
        public IList<TileCategory> Categories { get; }

        [JsonProperty(PropertyName = ContractNames_Publication)]
        public IList<TilePublicationPeriod> Publication { get; }

        /// <summary>
        /// Not nullable, unlike the catch-up and PPV dates. An absent key yields
        /// default(DateTimeOffset) instead of null.
        /// </summary>
        [JsonProperty(PropertyName = ContractNames_PublishDate)]
        public DateTimeOffset PublishDate { get; set; }

        [JsonProperty(PropertyName = ContractNames_EndPublishDate)]
        public DateTimeOffset EndPublishDate { get; set; }

        [JsonProperty(PropertyName = ContractNames_Images)]
        public IList<TileImage> Images { get; }

        [JsonProperty(PropertyName = ContractNames_Toplists)]
        public IList<TileToplist> Toplists { get; }

        [JsonProperty(PropertyName = ContractNames_People)]
        public IList<TilePerson> People { get; }

        [JsonProperty(PropertyName = ContractNames_Countries)]
        public IList<TileCountry> Countries { get; }

        [JsonProperty(PropertyName = ContractNames_IsRegionRestrictionEnabled)]
        public bool IsRegionRestrictionEnabled { get; set; }

        [JsonProperty(PropertyName = ContractNames_RegionRestrictions)]
        public IList<TileRegionRestriction> RegionRestrictions { get; }

        /// <summary>
        /// Holds plain strings, unlike the other lists here, which hold tile-related object types.
        /// </summary>
        [JsonProperty(PropertyName = ContractNames_ProductCodenames)]
        public IList<string> ProductCodenames { get; }

        [JsonProperty(PropertyName = ContractNames_IsTimeshiftEnabled)]
        public bool IsTimeshiftEnabled { get; set; }

        [JsonProperty(PropertyName = ContractNames_TimeshiftSeconds)]
        public int? TimeshiftSeconds { get; set; }

        [JsonProperty(PropertyName = ContractNames_IsPpv)]
        public bool IsPpv { get; set; }

        [JsonProperty(PropertyName = ContractNames_PpvPlayerAvailabilityStartDate)]
        public DateTimeOffset? PpvPlayerAvailabilityStartDate { get; set; }

        [JsonProperty(PropertyName = ContractNames_PpvPlayerAvailabilityEndDate)]
        public DateTimeOffset? PpvPlayerAvailabilityEndDate { get; set; }

        [JsonProperty(PropertyName = ContractNames_IsInTransactionSystem)]
        public bool IsInTransactionSystem { get; set; }

        /// <summary>
        /// Holds items typed as BaseTileDto, a different type from this class, so related entries
        /// are stored as objects of that type.
        /// </summary>
        [JsonProperty(PropertyName = ContractNames_RelatedTiles)]
        public IList<BaseTileDto> RelatedTiles { get; }

        [JsonProperty(PropertyName = ContractNames_Analytics)]
        public TileAnalytics Analytics { get; set; }

        [JsonProperty(PropertyName = ContractNames_HideInEpg)]
        public bool HideInEpg { get; set; }

        [JsonProperty(PropertyName = ContractNames_MediaFiles)]
        public IList<MediaFileResultDto> MediaFiles { get; }

        [JsonProperty(PropertyName = ContractNames_MediaFileTimeMarkers)]
        public IList<TileMediaFileTimeMarker> MediaFileTimeMarkers { get; }

        [JsonProperty(PropertyName = ContractNames_Collections)]
        public IList<CollectionContentTileDto> Collections { get; }

        [JsonProperty(PropertyName = ContractNames_QualityLevels)]
        public IList<TileQualityLevelDto> QualityLevels { get; }

        #endregion

        #region Implementations

        #region IMediaContentTileDto

        /// <summary>
        /// From here on the JSON keys are written inline instead of through the constants above.
        /// They must still match the payload exactly.
        /// </summary>
        [JsonProperty(PropertyName = "mt")]
        public string Title { get; set; }

        [JsonProperty(PropertyName = "mot")]
        public string OrginalTitle { get; set; }

        [JsonProperty(PropertyName = "md")]
        public string Description { get; set; }

        [JsonProperty(PropertyName = "msd")]
        public string ShortDescription { get; set; }

        [JsonProperty(PropertyName = "mtd")]
        public string TinyDescription { get; set; }

        [JsonProperty(PropertyName = "mar")]
        public int? AgeRating { get; set; }

        [JsonProperty(PropertyName = "mac")]
        public bool IsAdultContent { get; set; }

        /// <summary>
        /// Filled in place during deserialization, like the list properties above.
        /// </summary>
        [JsonProperty(PropertyName = "vpo")]
        public IList<TilePurchaseOption> PurchaseOptions { get; }

        [JsonProperty(PropertyName = "cbis")]
        public bool CanBuyInSvod { get; set; }

        [JsonProperty(PropertyName = "mas")]
        public IList<TileMediaTrackDto> AvailableSubtitles { get; }

        [JsonProperty(PropertyName = "maat")]
        public IList<TileMediaTrackDto> AvailableAudioTracks { get; }

        [JsonProperty(PropertyName = "voib")]
        public bool VisibleOnlyIfBought { get; set; }

        [JsonProperty(PropertyName = "mpc")]
        public TilePlayCounts PlayCounts { get; set; }

        [JsonProperty(PropertyName = "mhps")]
        public bool HasPlayableStream { get; set; }

        [JsonProperty(PropertyName = "mchad")]
        public bool HasAudioDescription { get; set; }

        [JsonProperty(PropertyName = "mchsl")]
        public bool HasSignLanguage { get; set; }

        [JsonProperty(PropertyName = "mchs")]
        public bool HasSubtitles { get; set; }

        [JsonProperty(PropertyName = "mseok")]
        public string SeoKeywords { get; set; }

        [JsonProperty(PropertyName = "mseod")]
        public string SeoDescription { get; set; }

        [JsonProperty(PropertyName = "mseot")]
        public string SeoTitle { get; set; }

        [JsonProperty(PropertyName = "mrobt")]
        public string RobotTags { get; set; }

        /// <summary>
        /// Has no automatic backing storage, so the value lives only in
        /// DisabledPlayerFeaturesValue. Getting and setting both go through that integer.
        /// </summary>
        [JsonProperty(PropertyName = "mdpf")]
        public DisabledPlayerFeatures DisabledPlayerFeatures
        {
            // Casts the stored integer straight to the enum. A never-written object reads as the
            // enum value for 0.
            get => (DisabledPlayerFeatures)DisabledPlayerFeaturesValue;
            set
            {
                // Skips the write when the value is unchanged. An equal assignment therefore
                // neither touches the stored integer nor raises a change notification.
                if (DisabledPlayerFeatures == value)
                {
                    return;
                }

                // Stores the enum's underlying number in the integer property that holds the
                // value.
                DisabledPlayerFeaturesValue = (Int32)value;

                // Raised explicitly because the write goes through the private integer property.
                // Listeners bound to the public enum property would otherwise not hear of the
                // change.
                RaisePropertyChanged(nameof(DisabledPlayerFeatures));
            }
        }

        /// <summary>
        /// Private, so callers only see the enum form, and the integer is the only stored state for
        /// this setting.
        /// </summary>
        private Int32 DisabledPlayerFeaturesValue { get; set; }

        #endregion

        #region IBaseTileDto

        /// <summary>
        /// Primary key for the local store. Two tiles with the same Id are the same record, and
        /// adding a second one conflicts unless it is added in update mode.
        /// </summary>
        [JsonProperty(PropertyName = "bi")]
        [PrimaryKey]
        public string Id { get; set; }

        [JsonProperty(PropertyName = "bt")]
        public string Type { get; set; }

        /// <summary>
        /// Non-nullable. A payload without this key leaves 0, which cannot be told apart from a
        /// real 0.
        /// </summary>
        [JsonProperty(PropertyName = "boi")]

        public Int32 OriginEntityId { get; set; }

        [JsonProperty(PropertyName = "bc")]
        public string Codename { get; set; }

        /// <summary>
        /// Get-only like the lists, so entries from the JSON object are added into the existing
        /// dictionary. Keys are strings mapped to string values.
        /// </summary>
        [JsonProperty(PropertyName = "btc")]
        public IDictionary<string, string> TranslatedCodenames { get; }

        [JsonProperty(PropertyName = "bfp")]
        public string Fingerprint { get; set; }

        #endregion

        #endregion
    }
}
