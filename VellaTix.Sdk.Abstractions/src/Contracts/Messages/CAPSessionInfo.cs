/*
 * Adds a session id and its timeout in seconds to the CAP settings, under the JSON keys "caps" and
 * "capsts".
 */
using Newtonsoft.Json;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class CAPSessionInfo : CAPConfig
    {
        [JsonProperty("caps")]
        public string SessionId { get; set; }
        [JsonProperty("capsts")]
        public int SessionTimeoutSeconds { get; set; }
    }
}
