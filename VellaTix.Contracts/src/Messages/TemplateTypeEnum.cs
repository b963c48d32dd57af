/*
 * Template layout kinds with implicit values 0 to 2, written to JSON by name.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace VellaTix.Contracts.Messages
{
    [JsonConverter(typeof(StringEnumConverter))]
    public enum TemplateTypeEnum
    {
        List,
        Mosaic,
        NowOnTv
    }
}
