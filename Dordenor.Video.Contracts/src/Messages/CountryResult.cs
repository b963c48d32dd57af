/*
 * Country entry with a cache key builder. Its Name getter passes Translations, the key "Name" and
 * the stored name to TranslationHelper.Translate, so a read can return a different value than the
 * one that was set.
 */
using Dordenor.ResourceStrings.Contracts;

namespace Dordenor.Video.Contracts.Messages
{
    public class CountryResult
    {
        public string Codename { get; set; }

        public int Id { get; set; }

        public string Code { get; set; }

        private string name;
        public string Name
        {
            get { return TranslationHelper.Translate(Translations, "Name", name); }
            set { name = value; }
        }

        public static string CacheKeyForMediaContentId(int mediaContentId)
        {
            // For media content id 7 this gives
            // "CountryService.GetCountriesForMediaContents.MediaContentId.7".
            return string.Format("CountryService.GetCountriesForMediaContents.MediaContentId.{0}",
                mediaContentId);
        }

        public TranslationDictionary Translations { get; set; }
    }
}
