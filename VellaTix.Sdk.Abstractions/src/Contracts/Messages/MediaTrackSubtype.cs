/*
 * Finer kinds of media track with fixed numbers 0 to 6; every member is marked EnumMember, so
 * DataContract serialization includes all seven.
 */
using System.Runtime.Serialization;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    [DataContract]
    public enum MediaTrackSubtype
    {
        [EnumMember]
        ClosedCaptions = 0,
        [EnumMember]
        Subtitles = 1,
        [EnumMember]
        VoiceOver = 2,
        [EnumMember]
        Dubbing = 3,
        [EnumMember]
        Metadata = 4,
        [EnumMember]
        AudioDescription = 5,
        [EnumMember]
        Original = 6
    }
}
