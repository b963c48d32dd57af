/*
 * Response holding channel tiles as a list of GrouppedTiles, serialized under the key c.
 */
using Dordenor.Common;
using Dordenor.Belberel.Tiles.Messages;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Dordenor.Video.Epg.Messages
{
    public class FilterChannelTilesResponse : ServiceResponse
    {
        [JsonProperty("c")]
        public List<GrouppedTiles> Channels { get; set; }
    }
}
