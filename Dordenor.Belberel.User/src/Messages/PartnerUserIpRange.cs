/*
 * One IP range sent by a partner, given as begin and end address strings plus a region name. All
 * three are required data members with short JSON names, and this type does no address parsing.
 */
using Newtonsoft.Json;
using System.Runtime.Serialization;

namespace Dordenor.Belberel.User.Messages
{
    [DataContract]
    public class PartnerUserIpRange
    {
        [DataMember(IsRequired = true)]
        [JsonProperty(PropertyName = "puirbi")]
        public string BeginIp { get; set; }

        [DataMember(IsRequired = true)]
        [JsonProperty(PropertyName = "puirei")]
        public string EndIp { get; set; }

        [DataMember(IsRequired = true)]
        [JsonProperty(PropertyName = "puirrn")]
        public string RegionName { get; set; }
    }
}
