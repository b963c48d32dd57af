using Newtonsoft.Json;

namespace Dordenor.Belberel.Tiles.Messages
{
    /// <summary>
    /// Tiles is a public field, not a property. Newtonsoft still serializes it under the key t.
    /// </summary>
    public class GrouppedTiles
    {
        /// <summary>
        /// Названия Группы
        /// </summary>
        [JsonProperty(PropertyName = "gn")]
        public string GroupName { get; set; }
        /// <summary>
        /// Кодненейм Группы
        /// </summary>
        [JsonProperty(PropertyName = "gc")]
        public string GroupCodename { get; set; }
        /// <summary>
        /// Список плиток
        /// </summary>
        [JsonProperty(PropertyName = "t")]
        public BaseTileResult[] Tiles;
    }
}
