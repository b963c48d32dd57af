using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    /// <summary>
    /// Serialized by name; the numbers are not sent.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum TemplateSizeEnum
    {
        Small = 3,
        Medium = 5,
        Large = 7,
        XLarge = 11
    }
}
