/*
 * Lists the pages each platform shows, as a list of PageConfigItem per platform key. Each text
 * property keeps its raw value in a field and returns it through TranslationHelper.Translate,
 * passing the item's Translations and the property name as the key. OriginalName bypasses this and
 * returns the stored name. TranslatedCodenames builds its map from the "PageCodename" entries
 * found in Translations.
 */
using System.Collections.Generic;
using System.Linq;
using Dordenor.ResourceStrings.Contracts;
using VellaTix.Contracts.Messages;

namespace VellaTix.Contracts.Configurations
{
    public class PageConfig
    {
        public Dictionary<string, PlatformPagesConfigItems> PlatformItems { get; set; }

        /// <summary>
        /// Starts with an empty dictionary, so callers can add platforms without a null check.
        /// </summary>
        public PageConfig()
        {
            PlatformItems = new Dictionary<string, PlatformPagesConfigItems>();
        }
    }

    /// <summary>
    /// A named List subclass that gives the per-platform value its own type. It adds no members.
    /// </summary>
    public class PlatformPagesConfigItems: List<PageConfigItem>
    {
    }

    public class PageConfigItem
    {
        public string TemplateCodename { get; set; }
        private string name;
        public string Name
        {
            // The getter passes the stored value and the key "Name" to Translate, so a value that
            // was just set may read back as different text.
            get => TranslationHelper.Translate(Translations, nameof(Name), name);
            set => name = value;
        }

        public Dictionary<string, string> TranslatedCodenames => GetTranslatedPageCodenames();
        /// <summary>
        /// Returns the stored name untranslated.
        /// </summary>
        public string OriginalName =>  name;
        public string PageCodename { get; set; }
        private string seoTitle;
        public string SeoTitle
        {
            get => TranslationHelper.Translate(Translations, nameof(SeoTitle), seoTitle);
            set => seoTitle = value;
        }
        private string seoDescription;
        public string SeoDescription
        {
            get => TranslationHelper.Translate(Translations, nameof(SeoDescription), seoDescription);
            set => seoDescription = value;
        }
        private string seoKeyowrds;
        public string SeoKeywords
        {
            get => TranslationHelper.Translate(Translations, nameof(SeoKeywords), seoKeyowrds);
            set => seoKeyowrds = value;
        }
        private string seoImageUrl;
        public string SeoImageUrl
        {
            get => TranslationHelper.Translate(Translations, nameof(SeoImageUrl), seoImageUrl);
            set => seoImageUrl = value;
        }
        private string robotTags;
        public string RobotTags
        {
            get => TranslationHelper.Translate(Translations, nameof(RobotTags), robotTags);
            set => robotTags = value;
        }
        public TranslationDictionary Translations { get; set; }
        public Dictionary<string, string> Parameters { get; set; }
        public bool IsInMenu { get; set; }
        public bool IsInMorePage { get; set; }
        public bool IsInContextMenu { get; set; }
        public SectionTarget VisibilityForUser { get; set; }
        public string CollectionCodename { get; set; }


        private Dictionary <string, string> GetTranslatedPageCodenames()
        {
            // Builds a new dictionary on every read. For each Translations key it takes the value
            // under "PageCodename", or an empty string when that entry or the inner map is
            // missing. Example: key "de" with PageCodename "start" gives "de" → "start", and key
            // "fr" with no such entry gives "fr" → "". When Translations is null, the result is an
            // empty dictionary.
            return Translations?.Select(l => new { l.Key, PageCodename = l.Value?.Where(x => x.Key == "PageCodename").Select(x => x.Value).FirstOrDefault() ?? string.Empty })
                .ToDictionary(t => t.Key, t => t.PageCodename) ?? new Dictionary<string, string>();
        }
    }
}
