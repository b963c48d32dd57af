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
        XLarge = 11,
        // The names a newer server gives the template sizes.
        Xsmall_40pxTitle = 1,
        Small_60pxTitle = Small,
        Medium_80pxTitle = Medium,
        Large_110pxTitle = Large
    }
}
