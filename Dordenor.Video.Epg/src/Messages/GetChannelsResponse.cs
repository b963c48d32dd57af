/*
 * Channels are keyed by int, with ChannelOrder as a separate int list; a Dictionary has no defined
 * enumeration order.
 */
using Dordenor.Common;
using Dordenor.Video.Contracts.Messages;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Dordenor.Video.Epg.Messages
{
    public class GetChannelsResponse : ServiceResponse
    {
        [JsonProperty(PropertyName = "chs")]
        public Dictionary<int, ChannelResult> Channels { get; set; }

        [JsonProperty(PropertyName = "cho")]
        public IList<int> ChannelOrder { get; set; }
    }
}
