/*
 * Image roles, written to and read from JSON by name. Image is a second name for Photo, so both
 * stand for value 0 and compare equal.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    [JsonConverter(typeof(StringEnumConverter))]
    public enum ImageRoleEnum
    {
        Photo,
        Poster,
        Mix,
        Icon,
        PhotoWithPoster,
        Tall,
        Wide,
        SplitWideAndTall,
        // The newer name of Photo.
        Image = Photo
    }
}
