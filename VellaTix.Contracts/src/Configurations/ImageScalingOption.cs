/*
 * Chooses crop or resize for images; JSON carries the member name.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace VellaTix.Contracts.Configurations
{
    [JsonConverter(typeof(StringEnumConverter))]
    public enum ImageScalingOption
    {
        Crop,
        Resize
    }
}
