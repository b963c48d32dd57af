using Newtonsoft.Json;

namespace Dordenor.ContentAccessProvider.Messages
{
    /// <summary>
    /// The content access provider session given with AcquireContent.
    /// </summary>
    public class CAPSessionInfo : CAPConfig
    {
        [JsonProperty("caps")]
        public string SessionId { get; set; }
        [JsonProperty("capsts")]
        public int SessionTimeoutSeconds { get; set; }
    }
}
