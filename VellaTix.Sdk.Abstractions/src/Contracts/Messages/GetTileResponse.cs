/*
 * Response for one tile. TypeNameHandling.All writes and reads a type name, so the concrete
 * BaseTile subclass survives a round trip.
 */
using Newtonsoft.Json;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class GetTileResponse : ServiceResponse
    {
        [JsonProperty(TypeNameHandling = TypeNameHandling.All)]
        public BaseTile Tile { get; set; }
    }
}
