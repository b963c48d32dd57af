/*
 * Returns channel tiles as a list of groups, serialized under the short JSON key "c".
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class FilterChannelTilesResponse : ServiceResponse
    {
        /// <summary>
        /// Dictionary of channel.
        /// </summary>
        [JsonProperty("c")]
        public List<GrouppedTiles> Channels { get; set; }
    }
}
