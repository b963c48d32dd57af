/*
 * Which users a section targets; values start at 1, so a default of 0 matches no member.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace VellaTix.Contracts.Messages
{
    [JsonConverter(typeof(StringEnumConverter))]
    public enum SectionTarget
    {
        All = 1,
        Authenticated = 2,
        NonAuthenticated = 3
    }
}
