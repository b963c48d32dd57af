/*
 * Chooses whether favourite channels are filtered out of a channel list; StringEnumConverter
 * writes and reads it in JSON by name, not number.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    [JsonConverter(typeof(StringEnumConverter))]
    public enum ChannelListFavoritesDisplayOption
    {
        FilterFavoritesFromList = 0,
        DoNotFilterFavoritesFromList = 1
    }
}
