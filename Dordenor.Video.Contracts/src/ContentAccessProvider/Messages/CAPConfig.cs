using Newtonsoft.Json;

namespace Dordenor.ContentAccessProvider.Messages
{
    /// <summary>
    /// Where and how often the player pings the content access provider.
    /// </summary>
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
