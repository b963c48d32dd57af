/*
 * Data-contract progress report for one session. Every member is required, so a message missing
 * any of them fails to deserialize, and Status arrives as a string rather than as
 * PlaybackSessionStatus.
 */
using System.Runtime.Serialization;

namespace Dordenor.Video.Devices.Messages
{
    [DataContract]
    public class TrackerCallbackArgs
    {
        [DataMember(IsRequired = true)]
        public string SessionId { get; set; }

        [DataMember(IsRequired = true)]
        public int DurationSeconds { get; set; }

        [DataMember(IsRequired = true)]
        public int ProgressSeconds { get; set; }

        [DataMember(IsRequired = true)]
        public string Status { get; set; }
    }
}
