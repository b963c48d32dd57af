/*
 * A named and codenamed group of tiles, sent under the short JSON names gn, gc and t.
 */
using Newtonsoft.Json;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class GrouppedTiles
    {
        [JsonProperty(PropertyName = "gn")]
        public string GroupName { get; set; }

        [JsonProperty(PropertyName = "gc")]
        public string GroupCodename { get; set; }
        /// <summary>
        /// Tiles is a public field, not a property; Newtonsoft serializes public fields too, so it
        /// travels under t like the others.
        /// </summary>
        [JsonProperty(PropertyName = "t")]
        public BaseTileResult[] Tiles;
    }
}
