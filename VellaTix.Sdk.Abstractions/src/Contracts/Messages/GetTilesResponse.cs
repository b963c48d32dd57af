/*
 * Response holding a list of tiles under the short JSON name ts.
 */
using System.Collections.Generic;
using VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects.Tiles;
using VellaTix.Sdk.Abstractions.Utils;
using Newtonsoft.Json;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class GetTilesResponse : ServiceResponse
    {
        /// <summary>
        /// Starts with an empty list so the property is not null when the JSON omits ts. Newtonsoft
        /// by default fills this existing list, while an explicit null in the JSON still sets it to
        /// null.
        /// </summary>
        public GetTilesResponse()
        {
            Tiles = new List<BaseTile>();
        }

        /// <summary>
        /// The list itself gets no type name but each item does, so every tile comes back as its
        /// concrete subclass.
        /// </summary>
        [JsonProperty(PropertyName = "ts", TypeNameHandling = TypeNameHandling.None, ItemTypeNameHandling = TypeNameHandling.All)]
        public List<BaseTile> Tiles { get; set; }
    }
}
