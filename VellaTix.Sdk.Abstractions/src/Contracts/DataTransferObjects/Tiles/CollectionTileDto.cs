/*
 * A collection tile record that both Json.NET and Realm use: the short JSON names map wire fields
 * onto properties, and the same instance can be stored with Id as its primary key. Scalar
 * properties have setters, while the lists and the codename dictionary are getter-only, so they
 * are filled through their returned collections and never replaced. Most scalar properties carry
 * DoNotNotify, which keeps the PropertyChanged weaver from adding change notifications to them.
 * DisabledPlayerFeatures is the exception: it has no stored value of its own and reads and writes
 * the private integer property, raising its own change notification by hand. Apart from that
 * property, the class holds only data and has no behaviour.
 */
using System;
using System.Collections.Generic;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using Newtonsoft.Json;
using PropertyChanged;
using Realms;

namespace VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects.Tiles
{
    /// <inheritdoc cref="ICollectionTileDto" />
    public class CollectionTileDto : RealmObject, ICollectionTileDto, IBaseTileDto
    {
        #region Fields

        #endregion

        #region Properties

        /// <inheritdoc />
        [JsonProperty(PropertyName = "cp")]
        public IList<TilePublicationPeriod> Publication { get; }

        /// <inheritdoc />
        [JsonProperty(PropertyName = "cpd")]
        [DoNotNotify]
        public DateTimeOffset PublishDate { get; set; }

        /// <inheritdoc />
        [JsonProperty(PropertyName = "cepd")]
        [DoNotNotify]
        public DateTimeOffset EndPublishDate { get; set; }

        /// <inheritdoc />
        [JsonProperty(PropertyName = "cca")]
        public IList<TileCategory> Categories { get; }

        /// <inheritdoc />
        [JsonProperty(PropertyName = "ci")]
        public IList<TileImage> Images { get; }

        /// <inheritdoc />
        [JsonProperty(PropertyName = "ct")]
        public IList<TileToplist> Toplists { get; }

        /// <inheritdoc />
        [JsonProperty(PropertyName = "cpc")]
        public IList<string> ProductCodenames { get; }

        /// <inheritdoc />
        [JsonProperty(PropertyName = "cirre")]
        [DoNotNotify]
        public bool IsRegionRestrictionEnabled { get; set; }

        /// <inheritdoc />
        [JsonProperty(PropertyName = "crr")]
        public IList<TileRegionRestriction> RegionRestrictions { get; }

        /// <inheritdoc />
        [JsonProperty(PropertyName = "cpp")]
        public IList<TilePerson> People { get; }

        /// <inheritdoc />
        [JsonProperty(PropertyName = "cco")]
        public IList<TileCountry> Countries { get; }

        /// <inheritdoc />
        [JsonProperty(PropertyName = "ccl")]
        public IList<CollectionContentTileDto> Collections { get; }

        /// <inheritdoc />
        [JsonProperty(PropertyName = "cmf")]
        public IList<MediaFileResultDto> MediaFiles { get; }

        /// <inheritdoc />
        [JsonProperty(PropertyName = "mt")]
        [DoNotNotify]
        public string Title { get; set; }

        /// <inheritdoc />
        [JsonProperty(PropertyName = "mot")]
        [DoNotNotify]
        public string OrginalTitle { get; set; }

        /// <inheritdoc />
        [JsonProperty(PropertyName = "md")]
        [DoNotNotify]
        public string Description { get; set; }

        /// <inheritdoc />
        [JsonProperty(PropertyName = "msd")]
        [DoNotNotify]
        public string ShortDescription { get; set; }

        /// <inheritdoc />
        [JsonProperty(PropertyName = "mtd")]
        [DoNotNotify]
        public string TinyDescription { get; set; }

        /// <inheritdoc />
        [JsonProperty(PropertyName = "mar")]
        [DoNotNotify]
        public int? AgeRating { get; set; }

        /// <inheritdoc />
        [JsonProperty(PropertyName = "mac")]
        [DoNotNotify]
        public bool IsAdultContent { get; set; }

        /// <inheritdoc />
        [JsonProperty(PropertyName = "vpo")]
        public IList<TilePurchaseOption> PurchaseOptions { get; }

        /// <inheritdoc />
        [JsonProperty(PropertyName = "cbis")]
        [DoNotNotify]
        public bool CanBuyInSvod { get; set; }

        /// <inheritdoc />
        [JsonProperty(PropertyName = "mas")]
        public IList<TileMediaTrackDto> AvailableSubtitles { get; }

        /// <inheritdoc />
        [JsonProperty(PropertyName = "maat")]
        public IList<TileMediaTrackDto> AvailableAudioTracks { get; }

        /// <inheritdoc />
        [JsonProperty(PropertyName = "voib")]
        [DoNotNotify]
        public bool VisibleOnlyIfBought { get; set; }

        /// <inheritdoc />
        [JsonProperty(PropertyName = "mpc")]
        [DoNotNotify]
        public TilePlayCounts PlayCounts { get; set; }

        /// <inheritdoc />
        [JsonProperty(PropertyName = "mhps")]
        [DoNotNotify]
        public bool HasPlayableStream { get; set; }

        /// <inheritdoc />
        [JsonProperty(PropertyName = "mchad")]
        [DoNotNotify]
        public bool HasAudioDescription { get; set; }

        /// <inheritdoc />
        [JsonProperty(PropertyName = "mchsl")]
        [DoNotNotify]
        public bool HasSignLanguage { get; set; }

        /// <inheritdoc />
        [JsonProperty(PropertyName = "mchs")]
        [DoNotNotify]
        public bool HasSubtitles { get; set; }

        /// <inheritdoc />
        [JsonProperty(PropertyName = "mseok")]
        [DoNotNotify]
        public string SeoKeywords { get; set; }

        /// <inheritdoc />
        [JsonProperty(PropertyName = "mseod")]
        [DoNotNotify]
        public string SeoDescription { get; set; }

        /// <inheritdoc />
        [JsonProperty(PropertyName = "mseot")]
        [DoNotNotify]
        public string SeoTitle { get; set; }

        /// <inheritdoc />
        [JsonProperty(PropertyName = "mrobt")]
        [DoNotNotify]
        public string RobotTags { get; set; }

        /// <inheritdoc />
        [JsonProperty(PropertyName = "mdpf")]
        public DisabledPlayerFeatures DisabledPlayerFeatures
        {
            // The stored integer is cast straight back to the enum. The cast does not check that
            // the number matches a named member, so any integer held in the backing property,
            // including zero before anything is assigned, comes back as an enum value. JSON
            // serialization goes through this getter, so the wire field carries the enum value
            // rather than the raw integer.
            get { return (DisabledPlayerFeatures) DisabledPlayerFeaturesValue; }
            // The setter follows a fixed order: compare with the current value, store the integer,
            // then notify. Because notification comes last, a listener that reads
            // DisabledPlayerFeatures in its handler already sees the new value.
            set
            {
                // This comparison reads through the getter, so it compares the enum form of what
                // is stored. Assigning the same value again returns before anything is written, so
                // the backing property is not touched and no notification is raised. For example,
                // setting the same features twice in a row produces exactly one change event.
                if (DisabledPlayerFeatures == value)
                    return;

                // The enum is kept as its underlying integer in the private backing property, and
                // that integer is the only place the value is held. The getter above depends on
                // this round trip: casting the enum to int here and back to the enum there gives
                // the same value.
                DisabledPlayerFeaturesValue = (int) value;
                // The backing property is marked DoNotNotify, so writing it raises nothing by
                // itself. This explicit call is what tells bindings and other listeners that
                // DisabledPlayerFeatures changed, and it is raised under the public property's
                // name. Without it, observers would keep showing the old feature set even though
                // the new value is stored.
                RaisePropertyChanged();
            }
        }

        /// <inheritdoc />
        [PrimaryKey]
        [JsonProperty(PropertyName = "bi")]
        [DoNotNotify]
        public string Id { get; set; }

        /// <inheritdoc />
        /// <summary>
        ///     Codename of the tile type
        /// </summary>
        [JsonProperty(PropertyName = "bt")]
        [DoNotNotify]
        public string Type { get; set; }

        /// <inheritdoc />
        [JsonProperty(PropertyName = "boi")]
        [DoNotNotify]
        public int OriginEntityId { get; set; }

        /// <inheritdoc />
        [JsonProperty(PropertyName = "bc")]
        [DoNotNotify]
        public string Codename { get; set; }

        /// <inheritdoc />
        [JsonProperty(PropertyName = "btc")]
        public IDictionary<string, string> TranslatedCodenames { get; }

        /// <inheritdoc />
        [JsonProperty(PropertyName = "bfp")]
        [DoNotNotify]
        public string Fingerprint { get; set; }

        /// <summary>
        /// Raw representation of DisabledPlayerFeatures for realm
        /// </summary>
        [DoNotNotify]
        private int DisabledPlayerFeaturesValue { get; set; }
        #endregion
    }
}
