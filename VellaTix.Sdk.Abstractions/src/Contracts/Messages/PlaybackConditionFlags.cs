/*
 * Bit flags for playback conditions, marked for DataContract serialization; Blackouted is bit 0,
 * value 1.
 */
using System;
using System.Runtime.Serialization;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    [Flags]
    [DataContract]
    public enum PlaybackConditionFlags
    {
        [EnumMember]
        None = 0,
        [EnumMember]
        Blackouted = 1 << 0
    }
}
