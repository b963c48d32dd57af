/*
 * Defines the collection tile: a MediaContentTile plus publication periods, categories, images,
 * toplists, product codenames, region restrictions, people, countries, nested collections and
 * media files, each part exposed through its own interface. Json.NET writes every property under
 * the short key in its JsonProperty attribute, so renaming a C# property leaves the JSON
 * unchanged, while changing a key changes what readers must expect. SeasonTile and SeriesTile use
 * the same keys for the same properties.
 */
using Dordenor.Belberel.Tiles.Denormalization;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Dordenor.Belberel.Tiles.Messages
{
    public class CollectionTile : MediaContentTile, IPublishedTile, ICategorizedTile, IManyImagesTile,
        IToplistedTile, IProductedTile,
        IRegionRestrictedTile,
        IPeopleTile, ICountriesTile, ICollectionContentTile, IMediaFilesTile
    {
        [JsonProperty("cp")]
        public List<TilePublicationPeriod> Publication { get; set; }
        /// <summary>
        /// Non-nullable, so an unset date serializes as DateTimeOffset.MinValue rather than being
        /// left out.
        /// </summary>
        [JsonProperty("cpd")]
        public System.DateTimeOffset PublishDate { get; set; }
        [JsonProperty("cepd")]
        public System.DateTimeOffset EndPublishDate { get; set; }
        [JsonProperty("cca")]
        public List<TileCategory> Categories { get; set; }
        [JsonProperty("ci")]
        public List<TileImage> Images { get; set; }
        [JsonProperty("ct")]
        public List<TileToplist> Toplists { get; set; }
        [JsonProperty("cpc")]
        public List<string> ProductCodenames { get; set; }
        /// <summary>
        /// A plain bool, so it serializes as false when never set.
        /// </summary>
        [JsonProperty("cirre")]
        public bool IsRegionRestrictionEnabled { get; set; }
        [JsonProperty("crr")]
        public List<TileRegionRestriction> RegionRestrictions { get; set; }
        [JsonProperty("cpp")]
        public List<TilePerson> People { get; set; }
        [JsonProperty("cco")]
        public List<TileCountry> Countries { get; set; }
        [JsonProperty("ccl")]
        public List<CollectionContentTile> Collections { get; set; }
        [JsonProperty("cmf")]
        public List<Dordenor.Video.Contracts.Messages.MediaFileResult> MediaFiles { get; set; }
    }
}
