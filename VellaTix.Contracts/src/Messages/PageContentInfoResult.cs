/*
 * Page title and lead text. Both getters pass the stored value and the property name to
 * TranslationHelper.Translate with Translations, so readers receive translated text.
 */
using Dordenor.ResourceStrings.Contracts;

namespace VellaTix.Contracts.Messages
{
    public class PageContentInfoResult
    {
        public string Codename { get; set; }
        private string title;
        public string Title
        {
            get => TranslationHelper.Translate(Translations, nameof(Title), title);
            set => title = value;
        }
        private string lead;
        public string Lead
        {
            get => TranslationHelper.Translate(Translations, nameof(Lead), lead);
            set => lead = value;
        }
        public TranslationDictionary Translations { get; set; }
    }
}
