using Dordenor.ResourceStrings.Contracts;
using Newtonsoft.Json;

namespace Dordenor.Video.Contracts.Messages
{
    public class CategoryResult
    {
        [JsonProperty(PropertyName = "cid")]
        public int Id { get; set; }

        /// <summary>
        /// Raw name as set by the caller. The getter may return a translation instead, so reading
        /// Name back can differ from what was assigned.
        /// </summary>
        private string name; 
        /// <summary>
        /// Name of category
        /// </summary>
        [JsonProperty(PropertyName = "cn")]
        public string Name
        {
            // Looks up the "Name" entry in Translations and passes the stored name as the third
            // argument. What comes back therefore depends on Translations as well as on the stored
            // name.
            get { return TranslationHelper.Translate(Translations, "Name", name); }
            set { name = value; }
        }
        
        /// <summary>
        /// Codename of category
        /// </summary>
        [JsonProperty(PropertyName = "cc")]
        public string Codename { get; set; }

        /// <summary>
        /// Codename of category type
        /// </summary>
        [JsonProperty(PropertyName = "cctc")]
        public string CategoryTypeCodename { get; set; }
        
        /// <summary>
        /// Category typeId of category
        /// </summary>
        [JsonProperty(PropertyName = "cncctid")]
        public int CategoryTypeId { get; set; }

        /// <summary>
        /// Raw type name; the getter goes through TypeTranslations, not Translations.
        /// </summary>
        private string typeName;

        /// <summary>
        /// Name of category type
        /// </summary>
        [JsonProperty(PropertyName = "cctn")]
        public string CategoryTypeName
        {
            // Uses TypeTranslations, so category and type names are translated independently of
            // each other.
            get { return TranslationHelper.Translate(TypeTranslations, "Name", typeName); }
            set { typeName = value; }
        }
        
        /// <summary>
        /// Image of category
        /// </summary>
        [JsonProperty(PropertyName = "ciu")]
        public string ImageUrl { get; set; }
        
        /// <summary>
        /// Name of category image file
        /// </summary>
        [JsonProperty(PropertyName = "cin")]
        public string ImageName { get; set; }
        
        /// <summary>
        /// Short description of category
        /// </summary>
        [JsonProperty(PropertyName = "csd")]
        public string ShortDescription { get; set; }
        
        /// <summary>
        /// Long description of category
        /// </summary>
        [JsonProperty(PropertyName = "cld")]
        public string LongDescription { get; set; }
        
        /// <summary>
        /// Is published or not
        /// </summary>
        [JsonProperty(PropertyName = "civ")]
        public bool IsVisible { get; set; }
        
        /// <summary>
        /// Position in the list of categories, the lower is the better
        /// </summary>
        [JsonProperty(PropertyName = "con")]
        public int OrderNumber { get; set; }
        
        /// <summary>
        /// Amount of movies belonging to category
        /// </summary>
        [JsonProperty(PropertyName = "cmc")]
        public int? MoviesCount { get; set; }

        /// <summary>
        /// CategoryCodename of Parent
        /// </summary>
        [JsonProperty(PropertyName = "cpc")]
        public string ParentCategoryCodename { get; set; }

        [JsonProperty(PropertyName = "rpc")]
        public string RelatedPageCodename { get; set; }

        /// <summary>
        /// Builds the key from the id alone. For example, id 12 gives
        /// "CmsService.GetCategoriesForContents.PageContentId.12".
        /// </summary>
        public static string CacheKeyForPageContentId(int pageContentId)
        {
            return string.Format("CmsService.GetCategoriesForContents.PageContentId.{0}", pageContentId);
        }

        /// <summary>
        /// The flags enum is formatted by name; a combined value lists its names joined by ", ". A
        /// null platform or language adds nothing between the dots, so such a key only differs by
        /// the empty segment.
        /// </summary>
        public static string CacheKeyForCategoryId(int categoryId, string platformCodename, CategoryFlags categoryFlags, string language)
        {
            return string.Format("CategoryService.GetCategoriesData.{0}.PlatformCodename.{1}.CategoryFlags.{2}.Language.{3}",
                categoryId, platformCodename, categoryFlags, language);
        }

        public static string CacheKeyForContentId(
            int contentId,
            string[] postFilterOnlyCategoryTypes)
        {
            // A null array and an empty array give different keys. An empty array leaves a
            // trailing "PostFilterOnlyCategoryTypes." segment.
            if (postFilterOnlyCategoryTypes != null)
            {
                // For example, content 7 with ["genre", "tag"] gives
                // "CategoryService.GetCategoriesForContents.7.PostFilterOnlyCategoryTypes.genre.tag".
                // Element order changes the key, and a codename containing "." joins into the same
                // text as two separate codenames.
                return string.Format("CategoryService.GetCategoriesForContents.{0}.PostFilterOnlyCategoryTypes.{1}",
                    contentId, string.Join(".", postFilterOnlyCategoryTypes));
            }
            else
            {
                return string.Format("CategoryService.GetCategoriesForContents.{0}",
                    contentId);
            }
        }
        
        public TranslationDictionary Translations { get; set; }

        public TranslationDictionary TypeTranslations { get; set; }
    }
}
