/*
 * Base result for partner calls, serialized both by WCF data contracts and by Json.NET under short
 * property names.
 */
using Newtonsoft.Json;
using System.Runtime.Serialization;

namespace Dordenor.Belberel.User.Contracts.Messages
{
    [DataContract]
    public class PartnerServiceResponse
    {
        /// <summary>
        /// Only Success is a required data member; Code and ErrorDisplayMessage may be absent.
        /// </summary>
        [DataMember(IsRequired = true)]
        [JsonProperty(PropertyName = "psr")]
        public bool Success { get; set; }

        [DataMember(IsRequired = false)]
        [JsonProperty(PropertyName = "pec")]
        public int Code { get; set; }

        [DataMember(IsRequired = false)]
        [JsonProperty(PropertyName = "pedm")]
        public string ErrorDisplayMessage { get; set; }
    }
}
