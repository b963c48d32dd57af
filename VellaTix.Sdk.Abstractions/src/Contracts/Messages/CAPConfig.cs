/*
 * Holds CAP connection settings under short JSON keys: the public URL, an interval, a retry count,
 * a retry delay and a connection timeout. Every value except the retry count is in seconds.
 */
using Newtonsoft.Json;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class CAPConfig
    {
        [JsonProperty("capu")]
        public string CAPPublicUrl { get; set; }
        [JsonProperty("capi")]
        public int CAPIntervalSeconds { get; set; }
        [JsonProperty("caprc")]
        public int CAPRetryCount { get; set; }
        [JsonProperty("caprs")]
        public int CAPRetrySeconds { get; set; }
        [JsonProperty("capcts")]
        public int CAPConnectionTimeoutSeconds { get; set; }
    }
}
