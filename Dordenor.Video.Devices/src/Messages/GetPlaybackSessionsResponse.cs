/*
 * Data-contract response listing playback sessions; Sessions is optional on the wire and stays
 * null until assigned.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Dordenor.Common;

namespace Dordenor.Video.Devices.Messages
{
    [DataContract]
    public class GetPlaybackSessionsResponse : ServiceResponse
    {
        [DataMember]
        public List<PlaybackSessionDefinition> Sessions { get; set; }
    }
}
