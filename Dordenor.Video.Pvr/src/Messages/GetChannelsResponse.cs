/*
 * Channel list with each channel's PVR capabilities, serialized under the one-letter keys i, n, c
 * and d.
 */
using Dordenor.Common;
using Newtonsoft.Json;

namespace Dordenor.Video.Pvr.Messages;

public class GetChannelsResponse : ServiceResponse
{
    public ChannelPvrResponse[] Channels { get; set; }

    public class ChannelPvrResponse
    {
        [JsonProperty(PropertyName = "i")]
        public int Id { get; set; }

        [JsonProperty(PropertyName = "n")]
        public string CodeName { get; set; }

        [JsonProperty(PropertyName = "c")]
        public bool Catchupable { get; set; }

        [JsonProperty(PropertyName = "d")]
        public bool OnDemandRecording { get; set; }

        /// <summary>
        /// Has no JsonProperty, so unlike its neighbours this flag serializes under its own name.
        /// </summary>
        public bool OnDemandLocalRecording { get; set; }
    }
}
