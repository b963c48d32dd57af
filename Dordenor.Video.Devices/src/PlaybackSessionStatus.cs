/*
 * Session states that Json.NET writes by name and that EnumMember marks for data contracts.
 * Numbering starts at 1, so 0 is not a named state.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Dordenor.Video.Devices
{
    [JsonConverter(typeof(StringEnumConverter))]
    [DataContract]
    public enum PlaybackSessionStatus
    {
        [EnumMember]
        Playing = 1,
        [EnumMember]
        Paused = 2,
        [EnumMember]
        Completed = 3,
        [EnumMember]
        Commited = 4
    }
}
