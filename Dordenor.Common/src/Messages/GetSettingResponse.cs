/*
 * Returns one setting's codename and untyped value, which Json.NET writes under the short keys
 * gsrc and gsrv.
 */
namespace Dordenor.Common.Messages
{
    using Newtonsoft.Json;

    public class GetSettingResponse : ServiceResponse
    {
        [JsonProperty(PropertyName = "gsrc")]
        public string Codename { get; set; }

        [JsonProperty(PropertyName = "gsrv")]
        public object Value { get; set; }
    }
}
