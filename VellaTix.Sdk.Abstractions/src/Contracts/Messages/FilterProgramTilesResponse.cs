/*
 * Returns program tiles in a string-keyed dictionary, each value an array of program tile DTOs,
 * serialized under JSON key "p".
 */
using System.Collections.Generic;
using VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects;
using Newtonsoft.Json;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class FilterProgramTilesResponse : ServiceResponse
    {
        [JsonProperty("p")]
        public Dictionary<string, BaseProgramTileResultDto[]> Programs { get; set; }
    }
}
