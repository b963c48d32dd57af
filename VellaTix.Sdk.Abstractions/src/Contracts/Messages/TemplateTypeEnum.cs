/*
 * Template layouts, named in JSON; Carousel is an alias of List, so both are 0.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    [JsonConverter(typeof(StringEnumConverter))]
    public enum TemplateTypeEnum
    {
        List,
        Mosaic,
        NowOnTv,
        // The newer name of List.
        Carousel = List
    }
}
