/*
 * One partner product grant: a required string id, optional begin and expiration dates, a parallel
 * stream count and a maximum recording time in seconds, each mapped to a short JSON name.
 */
using Newtonsoft.Json;
using System;
using System.Runtime.Serialization;

namespace Dordenor.Belberel.User.Messages
{
    [DataContract]
    public class PartnerUserProduct
    {
        [DataMember(IsRequired = true)]
        [JsonProperty(PropertyName = "pupi")]
        public string Id { get; set; }

        /// <summary>
        /// Nullable, so a missing date stays null instead of becoming DateTime.MinValue.
        /// </summary>
        [DataMember(IsRequired = false)]
        [JsonProperty(PropertyName = "pupbd")]
        public DateTime? BeginDate { get; set; }

        [DataMember(IsRequired = false)]
        [JsonProperty(PropertyName = "puped")]
        public DateTime? ExpirationDate { get; set; }

        /// <summary>
        /// Not nullable, so an omitted value reads as 0.
        /// </summary>
        [DataMember(IsRequired = false)]
        [JsonProperty(PropertyName = "pupps")]
        public int ParallelStream { get; set; }

        [DataMember(IsRequired = false)]
        [JsonProperty(PropertyName = "pupmrts")]
        public int MaxRecordingTimeSeconds { get; set; }
    }
}
