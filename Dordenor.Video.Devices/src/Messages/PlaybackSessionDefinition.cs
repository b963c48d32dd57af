/*
 * Data-contract record of one playback session: the device, content and user it belongs to, its
 * timing and progress in seconds, its last status, and the content and user limits attached to it.
 * No member sets IsRequired, so a value missing from the message deserializes to its type's
 * default.
 */
using System;
using System.Runtime.Serialization;

namespace Dordenor.Video.Devices.Messages
{
    [DataContract]
    public class PlaybackSessionDefinition
    {
        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public int DeviceId { get; set; }

        [DataMember]
        public int ContentId { get; set; }

        [DataMember]
        public string SessionId { get; set; }

        [DataMember]
        public DateTimeOffset Start { get; set; }

        /// <summary>
        /// Nullable, so a session can exist with no stop time set.
        /// </summary>
        [DataMember]
        public DateTimeOffset? Stop { get; set; }

        [DataMember]
        public int DurationSeconds { get; set; }

        [DataMember]
        public int ProgressSeconds { get; set; }

        [DataMember]
        public DateTimeOffset LastStatusUpdate { get; set; }

        /// <summary>
        /// The enum has no member for 0, so a session whose Status was never set holds an unnamed
        /// value.
        /// </summary>
        [DataMember]
        public PlaybackSessionStatus Status { get; set; }

        [DataMember]
        public string IP { get; set; }

        [DataMember]
        public string ExternalId { get; set; }

        [DataMember]
        public int ContentSessionLimit { get; set; }

        [DataMember]
        public string CustomerCodename { get; set; }

        [DataMember] 
        public int SessionOvertimeSeconds { get; set; }

        [DataMember]
        public int SessionTimeoutSeconds { get; set; }

        [DataMember]
        public int UserId { get; set; }

        [DataMember]
        public int UserSessionLimit { get; set; }

        [DataMember]
        public int UserTimeLimitSeconds { get; set; }
    }
}
