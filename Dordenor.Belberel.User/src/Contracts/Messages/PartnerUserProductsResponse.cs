/*
 * Partner product-list result in which the products array is a required data member and the
 * version number is optional.
 */
using Dordenor.Belberel.User.Messages;
using Newtonsoft.Json;
using System.Runtime.Serialization;

namespace Dordenor.Belberel.User.Contracts.Messages
{
    [DataContract]
    public class PartnerUserProductsResponse : PartnerServiceResponse
    {
        [DataMember(IsRequired = true)]
        [JsonProperty(PropertyName = "pups")]
        public PartnerUserProduct[] Products { get; set; }

        /// <summary>
        /// Stays 0 when absent, because it is a non-nullable long.
        /// </summary>
        [DataMember(IsRequired = false)]
        [JsonProperty(PropertyName = "pupv")]
        public long UserProductVersion { get; set; }
    }
}
