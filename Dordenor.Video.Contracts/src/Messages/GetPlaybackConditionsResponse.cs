using System.Runtime.Serialization;
using System.Collections.Generic;
using Dordenor.Common;

namespace Dordenor.Video.Contracts.Messages
{
    /// <summary>
    /// Response holding playback conditions keyed by media content id.
    /// </summary>
    [DataContract]
    public class GetPlaybackConditionsResponse : ServiceResponse
    {
        /// <summary>
        /// Playback conditions for media contents from request. Keys represent media content ids
        /// </summary>
        [DataMember]
        public Dictionary<int, PlaybackCondition> MediaContentConditions { get; set; }
    }
}
