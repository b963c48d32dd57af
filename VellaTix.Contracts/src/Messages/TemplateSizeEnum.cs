/*
 * Template sizes whose values 3, 5, 7 and 11 are not contiguous; JSON carries the names.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace VellaTix.Contracts.Messages
{
    [JsonConverter(typeof(StringEnumConverter))]
    public enum TemplateSizeEnum
    {
        Small = 3,
        Medium = 5,
        Large = 7,
        XLarge = 11
    }
}
