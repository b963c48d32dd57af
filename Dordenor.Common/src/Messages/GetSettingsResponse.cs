/*
 * Returns settings as a name-to-value dictionary, which Json.NET writes under the short key gsrs.
 */
namespace Dordenor.Common.Messages
{
    using System.Collections.Generic;
    using Newtonsoft.Json;

    public class GetSettingsResponse : ServiceResponse
    {
        [JsonProperty(PropertyName = "gsrs")]
        public Dictionary<string, object> Settings { get; set; }
    }
}
