/*
 * Adds series-level collections, countries, images, media files, people and region restrictions to
 * the base collection model, each under a short "sd"-prefixed JSON key.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace VellaTix.Sdk.Abstractions.DataModels
{
    public class SeriesDataModel : BaseCollectionDataModel
    {
        [JsonProperty("sdc")]
        public List<CollectionContentDataModel> Collections { get; set; }

        [JsonProperty("sdco")]
        public List<CountryDataModel> Countries { get; set; }

        /// <summary>
        /// The flag and the "sdrr" region list are separate members, each set on its own.
        /// </summary>
        [JsonProperty("sdirre")]
        public bool IsRegionRestrictionEnabled { get; set; }

        [JsonProperty("sdi")]
        public List<ImageDataModel> Images { get; set; }

        [JsonProperty("sdmf")]
        public List<MediaFileDataModel> MediaFiles { get; set; }

        [JsonProperty("sdp")]
        public Dictionary<string, List<PersonDataModel>> People { get; set; }

        [JsonProperty("sdrr")]
        public List<TileRegionRestrictionDataModel> RegionRestrictions { get; set; }
    }
}
