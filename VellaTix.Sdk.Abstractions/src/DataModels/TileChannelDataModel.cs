/*
 * Serializes a channel's codename, id, published flag, logo URL and title under short
 * "tc"-prefixed JSON keys.
 */
using Newtonsoft.Json;

namespace VellaTix.Sdk.Abstractions.DataModels
{
    public class TileChannelDataModel : BaseDataModel
    {
        [JsonProperty("tcc")]
        public string Codename { get; set; }

        /// <summary>
        /// A plain int, so a missing "tci" reads as 0; IsPublished likewise reads as false.
        /// </summary>
        [JsonProperty("tci")]
        public int Id { get; set; }

        [JsonProperty("tcip")]
        public bool IsPublished { get; set; }

        [JsonProperty("tclu")]
        public string LogoUrl { get; set; }

        [JsonProperty("tct")]
        public string Title { get; set; }
    }
}
