/*
 * Playback event kinds with fixed numbers 0 to 4. StringEnumConverter makes JSON use names such as
 * "Pause", while DataContract and EnumMember expose the same members to DataContractSerializer.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    [JsonConverter(typeof(StringEnumConverter))]
    [DataContract]
    public enum EventType
    {
        [EnumMember]
        Unknown = 0,
        [EnumMember]
        Play = 1,
        [EnumMember]
        Stop = 2,
        [EnumMember]
        Pause = 3,
        [EnumMember]
        Start = 4
    }
}
