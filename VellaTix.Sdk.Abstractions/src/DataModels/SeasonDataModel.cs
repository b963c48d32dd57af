/*
 * Describes a season tile under short "se"-prefixed JSON keys: its texts, images, media files,
 * audio and subtitle tracks, categories, countries, collections, purchase options, product
 * codenames and region restrictions, plus a reference to its series. Plain bool flags read as
 * false when their key is missing, and the age rating stays null when absent.
 */
using System.Collections.Generic;
using Dordenor.Belberel.Tiles.Denormalization;
using Newtonsoft.Json;

namespace VellaTix.Sdk.Abstractions.DataModels
{
    public class SeasonDataModel : BaseTileDataModel
    {
        /// <summary>
        /// Nullable, so a missing rating stays null instead of becoming 0.
        /// </summary>
        [JsonProperty("sear")]
        public int? AgeRating { get; set; }

        [JsonProperty("seaat")]
        public List<TileMediaTrack> AvailableAudioTracks { get; set; }

        [JsonProperty("seas")]
        public List<TileMediaTrack> AvailableSubtitles { get; set; }

        [JsonProperty("seca")]
        public List<CategoryDataModel> Categories { get; set; }

        [JsonProperty("secol")]
        public List<CollectionContentDataModel> Collections { get; set; }

        [JsonProperty("seco")]
        public List<CountryDataModel> Countries { get; set; }

        [JsonProperty("sehad")]
        public bool HasAudioDescription { get; set; }

        [JsonProperty("sehs")]
        public bool HasSubtitles { get; set; }
        
        /// <summary>
        /// Defaults to false when "sehsl" is missing; only an explicit true sets it.
        /// </summary>
        [JsonProperty("sehsl")]
        public bool HasSignLanguage { get; set; }

        [JsonProperty("sei")]
        public List<ImageDataModel> Images { get; set; }

        [JsonProperty("seiac")]
        public bool IsAdultContent { get; set; }

        /// <summary>
        /// Only a flag; the restricting regions themselves come in RegionRestrictions under "serr",
        /// and the two are set independently.
        /// </summary>
        [JsonProperty("seirre")]
        public bool IsRegionRestrictionEnabled { get; set; }

        [JsonProperty("semf")]
        public List<MediaFileDataModel> MediaFiles { get; set; }

        [JsonProperty("sepo")]
        public List<TilePurchaseOptionDataModel> PurchaseOptions { get; set; }

        [JsonProperty("seot")]
        public string OriginalTitle { get; set; }

        /// <summary>
        /// Plain codename strings, unlike PurchaseOptions, which nest full product models.
        /// </summary>
        [JsonProperty("sepc")]
        public List<string> ProductCodenames { get; set; }

        [JsonProperty("serr")]
        public List<TileRegionRestrictionDataModel> RegionRestrictions { get; set; }

        /// <summary>
        /// The nested series model has no JsonProperty keys of its own, so its members use their C#
        /// names.
        /// </summary>
        [JsonProperty("ses")]
        public TileSeriesDataModel Series { get; set; }

        [JsonProperty("sesd")]
        public string ShortDescription { get; set; }

        [JsonProperty("setd")]
        public string TinyDescription { get; set; }

        [JsonProperty("set")]
        public string Title { get; set; }
    }
}
