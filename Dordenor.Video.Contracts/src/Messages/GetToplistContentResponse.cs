using Dordenor.Common;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Dordenor.Video.Contracts.Messages
{
    /// <summary>
    /// Response holding the contents of a toplist.
    /// </summary>
    public class GetToplistContentResponse : ServiceResponse
    {
        /// <summary>
        /// The serialized name must stay "tcs"; Newtonsoft.Json matches by this name, so renaming
        /// it leaves ToplistContents null when reading payloads written with it.
        /// </summary>
        [JsonProperty("tcs")] // Shortened name before serialization in order to fit in 2GB limit in Memcached
        public IEnumerable<ToplistContentResult> ToplistContents { get; set; }
    }
}
