/*
 * Top-level track kind, video, audio or text, numbered 0 to 2 for DataContract serialization.
 */
using System.Runtime.Serialization;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    [DataContract]
    public enum MediaTrackType
    {
        [EnumMember]
        Video = 0,
        [EnumMember]
        Audio = 1,
        [EnumMember]
        Text = 2
    }
}
