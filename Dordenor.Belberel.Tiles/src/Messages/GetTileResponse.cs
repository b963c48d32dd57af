/*
 * Returns a single tile.
 */
using Dordenor.Common;
using Dordenor.Belberel.Tiles.Denormalization;
using Newtonsoft.Json;

namespace Dordenor.Belberel.Tiles.Messages
{
    public class GetTileResponse : ServiceResponse
    {
        /// <summary>
        /// TypeNameHandling.All writes $type, so a BaseTile subclass deserializes as its concrete
        /// class.
        /// </summary>
        [JsonProperty(TypeNameHandling = TypeNameHandling.All)]
        public BaseTile Tile { get; set; }
    }
}
