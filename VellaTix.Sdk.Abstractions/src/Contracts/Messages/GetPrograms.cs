/*
 * Requests programs by internal ids or external ids for a platform, with program flags. The
 * response returns the programs keyed by id plus a separate id list.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using ProgramResult = Dordenor.Video.Epg.Messages.ProgramResult;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class GetProgramsArgs
    {
        public List<int> ProgramsIds { get; set; }
        public List<string> ProgramExternalIds { get; set; }
        public string PlatformCodename { get; set; }

        public ProgramFlags ProgramFlags { get; set; }
    }

    public class GetProgramsResponse : ServiceResponse
    {
        /// <summary>
        /// Serialized under the short JSON keys "ps" and "po"; changing these names breaks any
        /// client that reads the old keys.
        /// </summary>
        [JsonProperty(PropertyName = "ps")]
        public Dictionary<int, ProgramResult> Programs { get; set; }
        [JsonProperty(PropertyName = "po")]
        public IList<int> ProgramOrder { get; set; }
    }
}
