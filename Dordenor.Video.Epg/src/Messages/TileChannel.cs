/*
 * Json.NET shape of a channel held by a tile; every property maps to a short key, and those keys,
 * not the C# names, are what stored or sent JSON must match.
 */
namespace Dordenor.Video.Epg.Messages
{
    using Newtonsoft.Json;


    /// <summary>
    /// Represents channel which can by contained by a tile.
    /// </summary>
    public class TileChannel
    {
        /// <summary>
        /// Key c; TileId uses ti and Title uses t, so each short key must stay distinct within the
        /// class.
        /// </summary>
        [JsonProperty(PropertyName = "c")]
        public string Codename { get; set; }

        [JsonProperty(PropertyName = "ti")]
        public string TileId { get; set; }

        [JsonProperty(PropertyName = "i")]
        public int Id { get; set; }

        [JsonProperty(PropertyName = "t")]
        public string Title { get; set; }

        /// <summary>
        /// The logo variants are kept as separate URL strings, each under its own key from lu to
        /// latu.
        /// </summary>
        [JsonProperty(PropertyName = "lu")]
        public string LogoUrl { get; set; }

        [JsonProperty(PropertyName = "luol")]
        public string LogoUrlOnLight { get; set; }

        [JsonProperty(PropertyName = "luod")]
        public string LogoUrlOnDark { get; set; }

        [JsonProperty(PropertyName = "lcpu")]
        public string LogoColorPrimaryUrl { get; set; }

        [JsonProperty(PropertyName = "lfd")]
        public string LogoForDetails { get; set; }

        [JsonProperty(PropertyName = "latu")]
        public string LogoAndroidTvUrl { get; set; }

        /// <summary>
        /// Defines how a channel should be ordered.
        /// </summary>
        [JsonProperty(PropertyName = "on")]
        public int OrderNumber { get; set; }

        /// <summary>
        /// Key ip; because it is a bool, incoming JSON without ip leaves it false.
        /// </summary>
        [JsonProperty(PropertyName = "ip")]
        public bool IsPublished { get; set; }
    }
}
