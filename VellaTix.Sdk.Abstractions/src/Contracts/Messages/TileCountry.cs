using Newtonsoft.Json;
using Realms;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    /// <summary>
    /// Country of the tile
    /// </summary>
    public class TileCountry : EmbeddedObject
    {
        /// <summary>
        /// Country id
        /// </summary>
        [JsonProperty(PropertyName = "i")]
        [PreserveAttribute]
        public int Id { get; set; }

        /// <summary>
        /// Country codename
        /// </summary>
        [JsonProperty(PropertyName = "c")]
        [PreserveAttribute]
        public string Codename { get; set; }

        /// <summary>
        /// Country name
        /// </summary>
        [JsonProperty(PropertyName = "n")]
        [PreserveAttribute]
        public string Name { get; set; }
    }
}
