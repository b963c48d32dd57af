/*
 * Returns tiles as BaseTile items under key "ts".
 */
using Dordenor.Common;
using Newtonsoft.Json;
using System.Collections.Generic;
using Dordenor.Belberel.Tiles.Denormalization;

namespace Dordenor.Belberel.Tiles.Messages
{
    public class GetTilesResponse : ServiceResponse
    {
        public GetTilesResponse()
        {
            // Starts with an empty list, so a response with no tiles serializes as an empty array,
            // not null.
            this.Tiles = new System.Collections.Generic.List<BaseTile>();
        }

        /// <summary>
        /// Each element carries $type, but the list does not.
        /// </summary>
        [JsonProperty(PropertyName = "ts", TypeNameHandling = TypeNameHandling.None, ItemTypeNameHandling = TypeNameHandling.All)]
        public List<BaseTile> Tiles { get; set; }
    }
}
