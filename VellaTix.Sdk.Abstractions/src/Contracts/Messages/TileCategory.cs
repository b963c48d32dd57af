using Newtonsoft.Json;
using Realms;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    /// <summary>
    /// Category of tiles
    /// </summary>
    public class TileCategory : EmbeddedObject
    {
        /// <summary>
        /// Category id
        /// </summary>
        [JsonProperty("i")]
        [PreserveAttribute]
        public int Id { get; set; }

        /// <summary>
        /// Category codename
        /// </summary>
        [JsonProperty("c")]
        [PreserveAttribute]
        public string Codename { get; set; }

        /// <summary>
        /// Category name
        /// </summary>
        [JsonProperty("n")]
        [PreserveAttribute]
        public string Name { get; set; }

        /// <summary>
        /// Category type name
        /// </summary>
        [JsonProperty("tn")]
        [PreserveAttribute]
        public string TypeName { get; set; }

        /// <summary>
        /// Category type codename
        /// </summary>
        [JsonProperty("tc")]
        [PreserveAttribute]
        public string TypeCodename { get; set; }

        /// <summary>
        /// The category order number
        /// </summary>
        [JsonProperty("on")]
        [PreserveAttribute]
        public int OrderNumber { get; set; }

        /// <summary>
        /// Category image name
        /// </summary>
        [JsonProperty("in")]
        [PreserveAttribute]
        public string ImageName { get; set; }

        /// <summary>
        /// Category image URL
        /// </summary>
        [JsonProperty("iu")]
        [PreserveAttribute]
        public string ImageUrl { get; set; }

        /// <summary>
        /// The category parent codename
        /// </summary>
        [JsonProperty("pcc")]
        [PreserveAttribute]
        public string ParentCategoryCodename { get; set; }
    }
}
