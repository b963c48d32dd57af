/*
 * Image of a tile in which each JsonProperty attribute maps a property to a short key. JSON
 * written or read for it therefore uses keys such as "u" and "im" instead of the property names.
 */
using Newtonsoft.Json;

namespace Dordenor.Belberel.Tiles.Denormalization
{
    /// <summary>
    /// An image of a tile.
    /// </summary>
    public class TileImage
    {
        [JsonProperty("r")] public string Role { get; set; }
        [JsonProperty("u")] public string Url { get; set; }
        [JsonProperty("ti")] public string Title { get; set; }
        [JsonProperty("d")] public string Description { get; set; }
        /// <summary>
        /// IsMain is a plain bool, so a missing "im" key reads as false.
        /// </summary>
        [JsonProperty("im")] public bool IsMain { get; set; }
        /// <summary>
        /// Width and Height are nullable and stay null when their keys are absent.
        /// </summary>
        [JsonProperty("w")] public int? Width { get; set; }
        [JsonProperty("h")] public int? Height { get; set; }
        [JsonProperty("t")] public string Type { get; set; }
        [JsonProperty("ei")] public string ExternalId { get; set; }
        [JsonProperty("cr")] public string Copyright { get; set; }
    }
}
