/*
 * Partner user-data result that adds an optional email to the base success and error fields.
 */
using Newtonsoft.Json;
using System.Runtime.Serialization;

namespace Dordenor.Belberel.User.Contracts.Messages
{
    [DataContract]
    public class PartnerUserDataResponse : PartnerServiceResponse
    {
        [DataMember(IsRequired = false)]
        [JsonProperty(PropertyName = "pupe")]
        public string Email { get; set; }
    }
}
