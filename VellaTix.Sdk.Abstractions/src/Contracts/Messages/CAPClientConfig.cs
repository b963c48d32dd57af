/*
 * Adds a private API URL and an optional minimum callback interval, in seconds, to the CAP
 * settings.
 */
using Newtonsoft.Json;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class CAPClientConfig : CAPConfig
    {
        public string CapPrivateApiUrl { get; set; }
        public int? MinCallbackIntervalSeconds { get; set; }
    }
}
