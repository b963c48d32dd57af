using System.Collections.Generic;
using Newtonsoft.Json;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    /// <summary>
    /// Channels keyed by id, plus a separate order.
    /// </summary>
    public class GetChannelsResponse : ServiceResponse
    {
        /// <summary>
        /// Dictionary of channel.
        /// </summary>
        [JsonProperty(PropertyName = "chs")]
        public Dictionary<int, ChannelResult> Channels { get; set; }

        /// <summary>
        /// List of IDs of all channels.
        /// </summary>
        [JsonProperty(PropertyName = "cho")]
        public IList<int> ChannelOrder { get; set; }
    }
}
