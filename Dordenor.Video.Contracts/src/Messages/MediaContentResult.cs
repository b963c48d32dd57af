/*
 * Holds media content data that Json.NET writes under short property names, such as mct for Title
 * and mcd for Description. Title and Description keep their raw values in private fields, and
 * their getters pass them through TranslationHelper.Translate with the Translations dictionary
 * under the keys Title and Description, so the value read can differ from the value set.
 * Translations has no short name attribute.
 */
using System.Collections.Generic;
using Dordenor.ResourceStrings.Contracts;
using Newtonsoft.Json;

namespace Dordenor.Video.Contracts.Messages
{
    public class MediaContentResult : ContentResult
    {
        /// <summary>
        /// Raw values behind Title and Description; the public getters never return them directly
        /// but always route them through TranslationHelper.Translate.
        /// </summary>
        private string title;
        private string description;

        /// <summary>
        /// These JSON names form the wire format, so renaming one changes what serialized consumers
        /// receive.
        /// </summary>
        [JsonProperty(PropertyName = "mct")]
        public string Title
        {
            get => TranslationHelper.Translate(Translations, "Title", title);
            set { title = value; }
        }

        [JsonProperty(PropertyName = "mcot")]
        public string OriginalTitle { get; set; }

        [JsonProperty(PropertyName = "mcd")]
        public string Description
        {
            get => TranslationHelper.Translate(Translations, "Description", description);
            set { description = value; }
        }

        [JsonProperty(PropertyName = "mcsd")]
        public string ShortDescription { get; set; }

        [JsonProperty(PropertyName = "mctd")]
        public string TinyDescription { get; set; }

        [JsonProperty(PropertyName = "mcar")]
        public int? AgeRating { get; set; }

        [JsonProperty(PropertyName = "mcmfs")]
        public IEnumerable<MediaFileResult> MediaFiles { get; set; }

        [JsonProperty(PropertyName = "mcps")]
        public IEnumerable<PersonResult> Persons { get; set; }

        [JsonProperty(PropertyName = "mcset")]
        public string SeoTitle { get; set; }

        [JsonProperty(PropertyName = "mcsed")]
        public string SeoDescription { get; set; }
        
        [JsonProperty(PropertyName = "mcei")]
        public string ExternalId { get; set; }

	    /// <summary>
		/// [Client-side] 
		/// Lista nazw `Codename` dla rodzajów `MediaFileRole`, przypisanych do plików tego `MediaContent`.
		/// </summary>
	    [JsonProperty(PropertyName = "mcmfrcs")]
	    public IEnumerable<string> MediaFileRoleCodenames { get; set; }

        /// <summary>
        /// [Client-side]
        /// Lista krajów powiązanych z contentem.
        /// </summary>
        [JsonProperty(PropertyName = "mccs")]
        public IEnumerable<CountryResult> Countries { get; set; }

        [JsonProperty(PropertyName = "mcups")]
        public IEnumerable<PlaylistResult> UserPlaylists { get; set; }

        /// <summary>
        /// Looked up on every read of Title and Description, so assigning it after those properties
        /// are set changes what they return.
        /// </summary>
        public TranslationDictionary Translations { get; set; }
    }
}
