/*
 * Country data whose display name is resolved through translations.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class CountryResult
    {
        public string Codename { get; set; }
        public int Id { get; set; }
        public string Code { get; set; }
        private string name;

        /// <summary>
        /// For mediaContentId 42 the key ends in MediaContentId.42.
        /// </summary>
        public static string CacheKeyForMediaContentId(int mediaContentId)
        {
            return $"CountryService.GetCountriesForMediaContents.MediaContentId.{mediaContentId}";
        }

        public string Name
        {
            // Each read passes Translations, "Name" and the stored raw name to
            // TranslationHelper.Translate; the setter keeps only the raw value.
            get { return TranslationHelper.Translate(this.Translations, nameof(this.Name), name); }
            set { name = value; }
        }
        public TranslationDictionary Translations { get; set; }
    }
}
