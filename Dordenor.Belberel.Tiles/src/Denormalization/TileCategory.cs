/*
 * Category with its type, order, image, parent and related page codenames, serialized by
 * Newtonsoft.Json under short keys. Name and TypeName are each localized from their own
 * translation dictionary.
 */
using Dordenor.ResourceStrings.Contracts;
using Newtonsoft.Json;

namespace Dordenor.Belberel.Tiles.Denormalization
{
    public class TileCategory
    {
        [JsonProperty("i")]
        public int Id { get; set; }
        
        [JsonProperty("c")]
        public string Codename { get; set; }

        private string name;
        [JsonProperty("n")]
        public string Name
        {
            // Newtonsoft serializes through this getter, so key n holds the translated name, while
            // deserializing only sets the raw field.
            get { return TranslationHelper.Translate(Translations, "Name", name); }
            set { name = value; }
        }

        private string typeName;
        [JsonProperty("tn")]
        public string TypeName
        {
            // Uses TypeTranslations rather than Translations with the same key Name, so the
            // category name and its type name translate independently.
            get { return TranslationHelper.Translate(TypeTranslations, "Name", typeName); }
            set { typeName = value; }
        }

        [JsonProperty("tc")] 
        public string TypeCodename { get; set; }

        [JsonProperty("on")]
        public int OrderNumber { get; set; }
        
        [JsonProperty("in")]
        public string ImageName { get; set; }

        [JsonProperty("iu")] 
        public string ImageUrl { get; set; }
        
        [JsonProperty("pcc")]
        public string ParentCategoryCodename { get; set; }

        [JsonProperty("t")]
        public TranslationDictionary Translations { get; set; }

        [JsonProperty("tt")]
        public TranslationDictionary TypeTranslations { get; set; }
        [JsonProperty("rpc")]
        public string RelatedPageCodename { get; set; }
    }
}
