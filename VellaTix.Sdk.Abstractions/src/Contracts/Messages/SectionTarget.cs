/*
 * Which users a section targets, written to JSON by name. Both, User and Guest are aliases of All,
 * Authenticated and NonAuthenticated, which are values 1 to 3.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    [JsonConverter(typeof(StringEnumConverter))]
    public enum SectionTarget
    {
        All = 1,
        Authenticated,
        NonAuthenticated,
        // The newer names.
        Both = All,
        User = Authenticated,
        Guest = NonAuthenticated
    }
}
