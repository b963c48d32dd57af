/*
 * Setting that chooses whether favorite channels are filtered out of the channel list.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace VellaTix.Contracts.Configurations
{
    /// <summary>
    /// Serialized by member name, so renaming a member changes the JSON.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum ChannelListFavoritesDisplayOption
    {
        FilterFavoritesFromList,
        DoNotFilterFavoritesFromList
    }
}
