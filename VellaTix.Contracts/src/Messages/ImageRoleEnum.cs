/*
 * Image role, written to JSON as the member name rather than a number.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace VellaTix.Contracts.Messages
{
    [JsonConverter(typeof(StringEnumConverter))]
    public enum ImageRoleEnum
    {
        Photo,
        Poster,
        Mix,
    }
}
