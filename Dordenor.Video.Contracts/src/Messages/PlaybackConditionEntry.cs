/*
 * One playback condition entry: start and stop values in seconds and an integer flag, each marked
 * as a data member.
 */
using System.Runtime.Serialization;

namespace Dordenor.Video.Contracts.Messages
{
    public class PlaybackConditionEntry
    {
        [DataMember]
        public int StartSeconds { get; set; }
        [DataMember]
        public int StopSeconds { get; set; }
        [DataMember]
        public int PlaybackConditionFlag { get; set; }
        
    }
}
