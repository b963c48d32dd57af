using Newtonsoft.Json;

namespace Dordenor.Belberel.Tiles.Messages
{
    /// <summary>
    /// Keys are shortened to keep large tile lists small on the wire. Renaming a key breaks clients
    /// that read the current names.
    /// </summary>
    public class BaseTileResult
    {
        [JsonProperty(PropertyName = "i")] public string Id { get; set; } // Denormalized Item Id
        [JsonProperty(PropertyName = "t")] public string Type { get; set; } // Denormalized Item Type
        [JsonProperty(PropertyName = "oi")] public int OriginEntityId { get; set; } // Denormalized Item's origin entity Id
        [JsonProperty(PropertyName = "c")] public string Codename { get; set; } // Denormalized Item's Codename
    }
}
