/*
 * Holds a tile's id, type, origin entity id, codename, translated codenames and fingerprint, each
 * serialized by Newtonsoft.Json under the short key in its JsonProperty attribute.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Dordenor.Belberel.Tiles.Denormalization
{
    public class BaseTile
    {
        /// <summary>
        /// The JSON keys, not the property names, form the serialized format, so renaming a
        /// property is harmless but changing a key is not.
        /// </summary>
        [JsonProperty("bi")]
        public string Id { get; set; } 
        
        [JsonProperty("bt")]
        public string Type { get; set; } 
        
        [JsonProperty("boi")]
        public int OriginEntityId { get; set; }
        
        [JsonProperty("bc")]
        public string Codename { get; set; }
        
        [JsonProperty("btc")]
        public Dictionary<string, string> TranslatedCodenames { get; set; } 
        
        [JsonProperty("bfp")]
        public string Fingerprint { get; set; }
    }
}
