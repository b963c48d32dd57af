/*
 * Names one restricted region by display name and codename, under the short JSON keys "rrn" and
 * "rrc".
 */
using Newtonsoft.Json;

namespace VellaTix.Sdk.Abstractions.DataModels
{
    public class TileRegionRestrictionDataModel : BaseDataModel
    {
        [JsonProperty("rrn")]
        public string Name { get; set; }

        [JsonProperty("rrc")]
        public string Codename { get; set; }
    }
}
