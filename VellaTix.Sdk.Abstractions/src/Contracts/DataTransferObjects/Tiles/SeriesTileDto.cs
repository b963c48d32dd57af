/*
 * Describes a series tile as one object that both Newtonsoft.Json maps to and from short JSON keys
 * and Realm stores as a persisted record keyed by Id. Scalar values are settable properties, while
 * every collection is a getter-only list or dictionary that gets filled in place. Player features
 * are kept as an enum on the outside and an integer underneath. The many tile interfaces it
 * implements let other code read the same instance through narrower views.
 */
using System;
using System.Collections.Generic;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using Newtonsoft.Json;
using PropertyChanged;
using Realms;

namespace VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects.Tiles
{
    /// <summary>
    /// Keeps all members through linker trimming, so that properties reached only by reflection
    /// from Realm or Newtonsoft.Json are not stripped.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class SeriesTileDto : RealmObject, ICollectionContentTileDto, IPeopleTile, IPublishedTile, IMediaFilesTileDto, ICountriesTile, ICategorizedTile, 
        ITileImagesDto, ISeriesTileDto, IMediaContentTileDto, IBaseTileDto
    {
        #region Data Members

        /// <summary>
        /// Getter-only collections cannot be replaced, so deserialization adds items into the
        /// existing list instead of assigning a new one.
        /// </summary>
        [JsonProperty("cp")]
        public IList<TilePublicationPeriod> Publication { get; }

        /// <summary>
        /// DoNotNotify stops the PropertyChanged weaver from adding change notification to this
        /// setter, so assigning it raises no event from this class.
        /// </summary>
        [JsonProperty("cpd")]
        [DoNotNotify]
        public DateTimeOffset PublishDate { get; set; }

        [JsonProperty("cepd")]
        [DoNotNotify]
        public DateTimeOffset EndPublishDate { get; set; }

        [JsonProperty("cca")]
        public IList<TileCategory> Categories { get; }

        [JsonProperty("ci")]
        public IList<TileImage> Images { get; }

        [JsonProperty("ct")]
        public IList<TileToplist> Toplists { get; }

        [JsonProperty("cpc")]
        public IList<string> ProductCodenames { get; }

        [JsonProperty("cirre")]
        [DoNotNotify]
        public bool IsRegionRestrictionEnabled { get; set; }

        [JsonProperty("crr")]
        public IList<TileRegionRestriction> RegionRestrictions { get; }

        [JsonProperty("cpp")]
        public IList<TilePerson> People { get; }

        [JsonProperty("cco")]
        public IList<TileCountry> Countries { get; }

        [JsonProperty("ccl")]
        public IList<CollectionContentTileDto> Collections { get; }

        [JsonProperty("cmf")]
        public IList<MediaFileResultDto> MediaFiles { get; }

        [JsonProperty("cs")]
        public IList<TileSeason> Seasons { get; }

        [JsonProperty("fep")]
        [DoNotNotify]
        public TileEpisodeDto FirstEpisode { get; set; }

        [JsonProperty("lep")]
        [DoNotNotify]
        public TileEpisodeDto LastEpisode { get; set; }

        [JsonProperty("rt")]
        public IList<BaseTileDto> RelatedTiles { get; }

        [JsonProperty("py")]
        [DoNotNotify]
        public string ProductionYears { get; set; }

        [JsonProperty("mt")]
        [DoNotNotify]
        public string Title { get; set; }

        [JsonProperty("mot")]
        [DoNotNotify]
        public string OrginalTitle { get; set; }

        [JsonProperty("md")]
        [DoNotNotify]
        public string Description { get; set; }

        [JsonProperty("msd")]
        [DoNotNotify]
        public string ShortDescription { get; set; }

        [JsonProperty("mtd")]
        [DoNotNotify]
        public string TinyDescription { get; set; }

        [JsonProperty("mar")]
        [DoNotNotify]
        public int? AgeRating { get; set; }

        [JsonProperty("mac")]
        [DoNotNotify]
        public bool IsAdultContent { get; set; }

        [JsonProperty("vpo")]
        public IList<TilePurchaseOption> PurchaseOptions { get; }

        [JsonProperty("cbis")]
        [DoNotNotify]
        public bool CanBuyInSvod { get; set; }

        [JsonProperty("mas")]
        public IList<TileMediaTrackDto> AvailableSubtitles { get; }

        [JsonProperty("maat")]
        public IList<TileMediaTrackDto> AvailableAudioTracks { get; }

        [JsonProperty("voib")]
        [DoNotNotify]
        public bool VisibleOnlyIfBought { get; set; }

        [JsonProperty("mpc")]
        [DoNotNotify]
        public TilePlayCounts PlayCounts { get; set; }

        [JsonProperty("mhps")]
        [DoNotNotify]
        public bool HasPlayableStream { get; set; }

        [JsonProperty("mchad")]
        [DoNotNotify]
        public bool HasAudioDescription { get; set; }

        [JsonProperty("mchsl")]
        [DoNotNotify]
        public bool HasSignLanguage { get; set; }

        [JsonProperty("mchs")]
        [DoNotNotify]
        public bool HasSubtitles { get; set; }

        [JsonProperty("mseok")]
        [DoNotNotify]
        public string SeoKeywords { get; set; }

        [JsonProperty("mseod")]
        [DoNotNotify]
        public string SeoDescription { get; set; }

        [JsonProperty("mseot")]
        [DoNotNotify]
        public string SeoTitle { get; set; }

        [JsonProperty("mrobt")]
        [DoNotNotify]
        public string RobotTags { get; set; }

        /// <summary>
        /// The enum is exposed here and serialized under its key, but its value lives in the
        /// integer property below, which is what Realm stores.
        /// </summary>
        [JsonProperty("mdpf")]
        public DisabledPlayerFeatures DisabledPlayerFeatures
        {
            // Reads by casting the stored integer, so an integer with no named enum member still
            // comes back as that raw value.
            get => (DisabledPlayerFeatures) DisabledPlayerFeaturesValue; 
            set
            {
                // Returns early on an unchanged value, so reassigning the same flags neither
                // writes to the stored field nor raises a change event.
                if (DisabledPlayerFeatures == value)
                {
                    return;
                }

                // Raises the change event by hand after the write, because this property is not
                // one the weaver handles automatically.
                DisabledPlayerFeaturesValue = (int)value;
                RaisePropertyChanged();
            }
        }
        /// <summary>
        /// Private and without a JSON key, so Newtonsoft.Json skips it by default and JSON only
        /// reaches it through the enum property above. DoNotNotify keeps the weaver from firing an
        /// extra event for it.
        /// </summary>
        [DoNotNotify]
        private int DisabledPlayerFeaturesValue { get; set; }

        /// <summary>
        /// As the Realm primary key, two tiles with the same Id refer to one stored record, so this
        /// value must be unique among series tiles.
        /// </summary>
        [JsonProperty("bi")]
        [PrimaryKey]
        [DoNotNotify]
        public string Id { get; set; }

        [JsonProperty("bt")]
        [DoNotNotify]
        public string Type { get; set; }

        [JsonProperty("boi")]
        [DoNotNotify]
        public int OriginEntityId { get; set; }

        [JsonProperty("bc")]
        [DoNotNotify]
        public string Codename { get; set; }

        /// <summary>
        /// This is a getter-only dictionary with string keys, filled in place like the lists above
        /// rather than replaced.
        /// </summary>
        [JsonProperty("btc")]
        public IDictionary<string, string> TranslatedCodenames { get; }

        [JsonProperty("bfp")]
        [DoNotNotify]
        public string Fingerprint { get; set; }
        #endregion
    }
}
