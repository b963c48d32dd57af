/*
 * Stores a content category as a Realm embedded object, so it lives inside its owning Realm object
 * rather than as a top-level record. Each property maps to a short JSON key starting with "c". It
 * covers naming, type, image, descriptions, visibility, ordering and an optional parent category
 * codename.
 */
using Newtonsoft.Json;
using Realms;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    /// <summary>
    /// Preserve(true, false) keeps every member of the class from being stripped by the linker,
    /// unconditionally.
    /// </summary>
    [Preserve(true, false)]
    public class CategoryResult : EmbeddedObject
    {
        [JsonProperty(PropertyName = "cid")]
        public int Id { get; set; }

        [JsonProperty(PropertyName = "cn")]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "cc")]
        public string Codename { get; set; }

        [JsonProperty(PropertyName = "cctc")]
        public string CategoryTypeCodename { get; set; }

        [JsonProperty(PropertyName = "cncctid")]
        public int CategoryTypeId { get; set; }

        [JsonProperty(PropertyName = "cctn")]
        public string CategoryTypeName { get; set; }

        [JsonProperty(PropertyName = "ciu")]
        public string ImageUrl { get; set; }

        [JsonProperty(PropertyName = "cin")]
        public string ImageName { get; set; }

        [JsonProperty(PropertyName = "csd")]
        public string ShortDescription { get; set; }

        [JsonProperty(PropertyName = "cld")]
        public string LongDescription { get; set; }

        [JsonProperty(PropertyName = "civ")]
        public bool IsVisible { get; set; }

        [JsonProperty(PropertyName = "con")]
        public int OrderNumber { get; set; }

        /// <summary>
        /// Null when no movie count is supplied.
        /// </summary>
        [JsonProperty(PropertyName = "cmc")]
        public int? MoviesCount { get; set; }

        [JsonProperty(PropertyName = "cpc")]
        public string ParentCategoryCodename { get; set; }
    }
}
