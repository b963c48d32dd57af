/*
 * Programs are keyed by int, with ProgramOrder as a separate int list; a Dictionary has no defined
 * enumeration order.
 */
using Dordenor.Common;
using Dordenor.Video.Contracts.Messages;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Dordenor.Video.Epg.Messages
{
    public class GetProgramsResponse : ServiceResponse
    {
        [JsonProperty(PropertyName = "ps")]
        public Dictionary<int, ProgramResult> Programs { get; set; }

        [JsonProperty(PropertyName = "po")]
        public IList<int> ProgramOrder { get; set; }
    }
}
