/*
 * Response mapping each string key to an array of program tiles, serialized under p.
 */
using Dordenor.Common;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Dordenor.Video.Epg.Messages
{
    public class FilterProgramTilesResponse : ServiceResponse
    {
        [JsonProperty("p")]
        public Dictionary<string, BaseProgramTileResult[]> Programs { get; set; }
    }
}
