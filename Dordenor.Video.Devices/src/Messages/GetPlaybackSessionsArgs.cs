/*
 * Data contract whose ActiveOnly member must be present for deserialization to succeed.
 */
using System.Runtime.Serialization;

namespace Dordenor.Video.Devices.Messages
{
    [DataContract]
    public class GetPlaybackSessionsArgs
    {
        [DataMember(IsRequired = true)]
        public bool ActiveOnly { get; set; }
    }
}
