/*
 * Describes one track of a media format, including its type, subtype, codec, bitrate, language and
 * URL. Json.NET writes Type and SubType as enum names rather than numbers. LanguageDisplayName
 * stores the raw value and translates it on each read from Translations under the key
 * LanguageDisplayName.
 */
using Dordenor.ResourceStrings.Contracts;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Dordenor.Video.Contracts.Messages
{
    public class MediaTrackResult
    {
        private string languageDisplayName;

        [JsonConverter(typeof(StringEnumConverter))]
        public MediaTrackType Type { get; set; }
        [JsonConverter(typeof(StringEnumConverter))]
        public MediaTrackSubtype? SubType { get; set; }
        public string Codec { get; set; }
        public int? Bitrate { get; set; }
        public int? Index { get; set; }
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public string MimeType { get; set; }
        public string Url { get; set; }
        public string ContentType { get; set; }
        public string Language { get; set; }
        public string ManifestId { get; set; }

        /// <summary>
        /// Defaults to true, so any track built or deserialized without this field counts as
        /// visible.
        /// </summary>
        public bool IsVisible { get; set; } = true;

        /// <summary>
        /// Starts non-null, so the getter below receives a dictionary unless a caller assigns null.
        /// </summary>
        public TranslationDictionary Translations { get; set; } = new TranslationDictionary();

        public string LanguageDisplayName
        {
            get => TranslationHelper.Translate(Translations, "LanguageDisplayName", languageDisplayName);
            set { languageDisplayName = value; }
        }
    }
}
