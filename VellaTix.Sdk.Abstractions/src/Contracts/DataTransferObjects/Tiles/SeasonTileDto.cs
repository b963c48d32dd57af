using System;
using System.Collections.Generic;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using Newtonsoft.Json;
using PropertyChanged;
using Realms;

namespace VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects.Tiles
{
    /// <summary>
    /// This type is a Realm-persisted tile that Json.NET fills from short server keys, one per
    /// JsonProperty. Changing a key breaks deserialization of server payloads, and changing a
    /// persisted property changes the Realm schema. Every list and dictionary property is get-only,
    /// which is how Realm exposes managed collections, so callers edit them in place instead of
    /// assigning new ones. Id is the primary key, so a second object with the same Id refers to the
    /// same stored record. Bool, int and DateTimeOffset properties are non-nullable: where the docs
    /// say a value is null when browsing, the stored value is actually false, 0 or
    /// default(DateTimeOffset). AgeRating is the only nullable scalar. The Preserve attributes keep
    /// members that are reached only by reflection from being trimmed by the linker.
    /// </summary>
    public class SeasonTileDto : RealmObject, ICollectionContentTileDto, ICountriesTile, IMediaContentTileDto, IMediaFilesTileDto, IPeopleTile, IPublishedTile, ISeasonTileDto, IBaseTileDto
    {
        #region Implementation of ICollectionContentTileDto

        /// <summary>
        ///     Publishing for collections requires an array because there can be
        ///     different periods of availability in different countries.
        /// </summary>
        [JsonProperty("cp")]
        [Preserve]
        public IList<TilePublicationPeriod> Publication { get; }

        /// <summary>
        ///     Publishing date for an item. For tiles representing a season with related items,
        ///     and with no specific episodes assigned with direct publishing date, this will usually
        ///     correspond to a publishing date of the first episode.
        /// </summary>
        [JsonProperty("cpd")]
        [Preserve, DoNotNotify]
        public DateTimeOffset PublishDate { get; set; }

        /// <summary>
        ///     The publishing date for an item. For tiles representing a season with related items,
        ///     and with no specific episodes assigned with direct publishing date, this date will not be set.
        /// </summary>
        [JsonProperty("cepd")]
        [Preserve, DoNotNotify]
        public DateTimeOffset EndPublishDate { get; set; }

        /// <summary>
        ///     List of categories the tile is assigned to.<br />
        ///     Empty (<code>[]</code>) when browsing: Does not contain any certain information about the assigned categories.
        /// </summary>
        [JsonProperty("cca")]
        [Preserve]
        public IList<TileCategory> Categories { get; }

        /// <summary>
        ///     List of images available for the tile. Empty (<code>[]</code>) when browsing.
        /// </summary>
        [JsonProperty("ci")]
        [Preserve]
        public IList<TileImage> Images { get; }

        /// <summary>
        ///     List of toplists the tile is assigned to. Null when browsing.
        /// </summary>
        [JsonProperty("ct")]
        [Preserve]
        public IList<TileToplist> Toplists { get; }

        /// <summary>
        ///     Controls which product codenames will be available for player calls for this season.
        ///     Empty (<code>[]</code>) when browsing.
        /// </summary>
        [JsonProperty("cpc")]
        [Preserve]
        public IList<string> ProductCodenames { get; }

        /// <summary>
        ///     This option controls whether countries sent for configurations listed in <see cref="RegionRestrictions"/> should have access to this season.
        /// </summary>
        [JsonProperty("cirre")]
        [Preserve, DoNotNotify]
        public bool IsRegionRestrictionEnabled { get; set; }

        /// <summary>
        ///     List of regional restrictions assigned to the tile. Null when browsing.
        /// </summary>
        [JsonProperty("crr")]
        [Preserve]
        public IList<TileRegionRestriction> RegionRestrictions { get; }

        /// <summary>
        ///     List of persons such as actors, directors, crew members, or TV show hosts. Null when browsing.
        /// </summary>
        [JsonProperty("cpp")]
        [Preserve]
        public IList<TilePerson> People { get; }

        /// <summary>
        ///     List of country alpha-2 IDs the tile is assigned to. Null when browsing.
        /// </summary>
        [JsonProperty("cco")]
        [Preserve]
        public IList<TileCountry> Countries { get; }

        /// <summary>
        ///     Collections the tile is assigned to as they are configured on DORDENOR In-Cloud server.
        /// </summary>
        [JsonProperty("ccl")]
        [Preserve]
        public IList<CollectionContentTileDto> Collections { get; }

        /// <summary>
        ///     List of media files available for the tile. Empty (<code>[]</code>) when browsing.
        /// </summary>
        [JsonProperty("cmf")]
        [Preserve]
        public IList<MediaFileResultDto> MediaFiles { get; }

        /// <summary>
        ///     Contains information about the series of which the item is a part, if applicable. Null when browsing.
        /// </summary>
        [JsonProperty("srs")]
        [Preserve, DoNotNotify]
        public TileSeriesDto Series { get; set; }

        /// <summary>
        ///     Tile's title. Null when browsing.
        /// </summary>
        [JsonProperty("mt")]
        [Preserve, DoNotNotify]
        public string Title { get; set; }

        /// <summary>
        ///     Original title of the item in its original language, if different.
        /// </summary>
        [JsonProperty("mot")]
        [Preserve, DoNotNotify]
        public string OrginalTitle { get; set; }

        /// <summary>
        ///     Tile's description. Null when browsing.
        /// </summary>
        [JsonProperty("md")]
        [Preserve, DoNotNotify]
        public string Description { get; set; }

        /// <summary>
        ///     Shortened description of the item. Null when browsing.
        /// </summary>
        [JsonProperty("msd")]
        [Preserve, DoNotNotify]
        public string ShortDescription { get; set; }

        /// <summary>
        ///     Ultra-short description of the item. Null when browsing.
        /// </summary>
        [JsonProperty("mtd")]
        [Preserve, DoNotNotify]
        public string TinyDescription { get; set; }

        /// <summary>
        ///     Age rating set as a minimum age in years. Null when browsing.
        /// </summary>
        [JsonProperty("mar")]
        [Preserve, DoNotNotify]
        public int? AgeRating { get; set; }

        /// <summary>
        ///     Indicates that the content might be considered not suitable for minors or easily sensitive viewers.
        /// </summary>
        [JsonProperty("mac")]
        [Preserve, DoNotNotify]
        public bool IsAdultContent { get; set; }

        /// <summary>
        ///     List of the options to purchase the item. Null when browsing.
        /// </summary>
        [JsonProperty("vpo")]
        [Preserve]
        public IList<TilePurchaseOption> PurchaseOptions { get; }

        /// <summary>
        ///     You can identify if the current content is buyable in SVOD on <code>true</code>. Null when browsing.
        /// </summary>
        [JsonProperty("cbis")]
        [Preserve, DoNotNotify]
        public bool CanBuyInSvod { get; set; }

        /// <summary>
        ///     List of media subtitles the item has available. Null when browsing.
        /// </summary>
        [JsonProperty("mas")]
        [Preserve]
        public IList<TileMediaTrackDto> AvailableSubtitles { get; }

        /// <summary>
        ///     List of the available audio tracks for this item. Null when browsing.
        /// </summary>
        [JsonProperty("maat")]
        [Preserve]
        public IList<TileMediaTrackDto> AvailableAudioTracks { get; }

        /// <summary>
        ///     The information that this item should appear in the list or search results only after purchase.
        /// </summary>
        [JsonProperty("voib")]
        [Preserve, DoNotNotify]
        public bool VisibleOnlyIfBought { get; set; }

        /// <summary>
        ///     Object containing number of plays of the item both on this server (<code>played</code>) and cross-server (<code>crossPlayed</code>). Null when browsing.
        /// </summary>
        [JsonProperty("mpc")]
        [Preserve, DoNotNotify]
        public TilePlayCounts PlayCounts { get; set; }

        /// <summary>
        ///     This flag indicates whether the tile represents an item that has at least one playable media stream. Null when browsing.
        /// </summary>
        [JsonProperty("mhps")]
        [Preserve, DoNotNotify]
        public bool HasPlayableStream { get; set; }

        /// <summary>
        ///     This flag indicates whether the item has audio description available. Null when browsing.
        /// </summary>
        [JsonProperty("mchad")]
        [Preserve, DoNotNotify]
        public bool HasAudioDescription { get; set; }

        /// <summary>
        ///     This flag indicates whether the item has sign language available. Null when browsing.
        /// </summary>
        [JsonProperty("mchsl")]
        [Preserve, DoNotNotify]
        public bool HasSignLanguage { get; set; }

        /// <summary>
        ///     This flag indicates whether the item has subtitles available. Null when browsing.
        /// </summary>
        [JsonProperty("mchs")]
        [Preserve, DoNotNotify]
        public bool HasSubtitles { get; set; }

        /// <summary>
        ///     SEO-related meta keywords. Null when browsing.
        /// </summary>
        [JsonProperty("mseok")]
        [Preserve, DoNotNotify]
        public string SeoKeywords { get; set; }

        /// <summary>
        ///     SEO-related meta description. Null when browsing.
        /// </summary>
        [JsonProperty("mseod")]
        [Preserve, DoNotNotify]
        public string SeoDescription { get; set; }

        /// <summary>
        ///     SEO-related meta title. Null when browsing.
        /// </summary>
        [JsonProperty("mseot")]
        [Preserve, DoNotNotify]
        public string SeoTitle { get; set; }

        /// <summary>
        ///     Comma-separated list of robot tags. Null when browsing.
        /// </summary>
        [JsonProperty("mrobt")]
        [Preserve, DoNotNotify]
        public string RobotTags { get; set; }

        /// <summary>
        ///     Disabled player features. Null when browsing.
        /// </summary>
        [JsonProperty("mdpf")]
        public DisabledPlayerFeatures DisabledPlayerFeatures
        {
            // The enum is read by a direct cast of the stored int, so a value the enum does not
            // name still comes back as that raw number rather than failing. A freshly created
            // object stores 0, which reads back as whatever DisabledPlayerFeatures names at zero.
            get => (DisabledPlayerFeatures) DisabledPlayerFeaturesValue;
            // The setter writes a persisted field. On a managed Realm object that means it has to
            // run inside a write transaction, the same as the other setters.
            set
            {
                // Skipping an equal value avoids a write to the Realm object and a redundant
                // PropertyChanged event. The comparison reads through the getter, so it compares
                // the cast stored int with the incoming value.
                if (DisabledPlayerFeatures == value)
                {
                    return;
                }

                // The enum is stored through its int value because this property has no Realm
                // storage of its own. Any enum member outside the int range would not survive the
                // cast.
                DisabledPlayerFeaturesValue = (int) value;
                // This property has no Fody attribute, so the notification is raised by hand. It
                // goes out after the stored int is updated, so listeners reading
                // DisabledPlayerFeatures see the new value.
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Realm persists only this int column, and DisabledPlayerFeatures is a computed view over
        /// it. Its name is what Realm maps to storage, so renaming it changes the persisted schema.
        /// DoNotNotify keeps Fody from raising a second change event, since the public setter
        /// already raises one for DisabledPlayerFeatures.
        /// </summary>
        [DoNotNotify]
        [Preserve]
        private int DisabledPlayerFeaturesValue { get; set; }

        #endregion

        #region Implementation of IMediaFilesTileDto

        /// <summary>
        ///     The tile's internal ID. This ID is stable throughout platforms, but cannot be used on DORDENOR In-Cloud
        ///     as an authentication token.
        /// </summary>
        [JsonProperty("bi")]
        [PrimaryKey, DoNotNotify]
        [Preserve]
        public string Id { get; set; }

        /// <summary>
        ///     <see cref="SdkTileType.TvShow" /> or<br />
        ///     <see cref="SdkTileType.Season" />
        /// </summary>
        [JsonProperty("bt")]
        [PropertyChanged.DoNotNotify]
        [Preserve]
        public string Type { get; set; }

        /// <summary>
        ///     The tile's ID as it is in the tenant's database. This ID does not change across the platforms,
        ///     but it is in clear text, and should not be displayed in a UI.
        /// </summary>
        [JsonProperty("boi")]
        [Preserve, DoNotNotify]
        public int OriginEntityId { get; set; }

        /// <summary>
        ///     Codename of the item both on the platform and in the
        ///     admin panel.
        /// </summary>
        [JsonProperty("bc")]
        [Preserve, DoNotNotify]
        public string Codename { get; set; }

        /// <summary>
        ///     Object containing per-language codenames of the item.
        /// </summary>
        [JsonProperty("btc")]
        [Preserve]
        public IDictionary<string, string> TranslatedCodenames { get; }

        /// <summary>
        ///     Contains MD5 hex digest of the item's media file. If fingerprint appears to be different by comparing with previously
        ///     stored in your database it may be a signal that media files has changed and your cached version of media files may
        ///     get
        ///     outdated.
        /// </summary>
        [JsonProperty("bfp")]
        [Preserve, DoNotNotify]
        public string Fingerprint { get; set; }

        #endregion
    }
}
