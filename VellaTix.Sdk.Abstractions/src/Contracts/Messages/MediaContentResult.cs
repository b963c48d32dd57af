/*
 * Describes a media item in full: titles, descriptions, age rating, media files, people, SEO text,
 * countries and user playlists. It extends ContentResult, and each property is written to JSON
 * under a short key with an "mc" prefix. Title and Description keep their raw values in private
 * fields. Their getters pass the Translations dictionary, the property name and the stored value
 * to TranslationHelper.Translate and return its result. Any Translations set before serialization
 * therefore decides what goes into "mct" and "mcd".
 */
using VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects;
using System.Collections.Generic;
using Newtonsoft.Json;
using static VellaTix.Sdk.Abstractions.Contracts.Messages.TranslationHelper;
using PersonResult = Dordenor.Video.Contracts.Messages.PersonResult;
using PlaylistResult = Dordenor.Video.Contracts.Messages.PlaylistResult;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class MediaContentResult : ContentResult
    {
        /// <summary>
        /// Backing field for Title. The setter stores the raw value and the getter never returns it
        /// directly, so what is read back is Translate's result.
        /// </summary>
        private string title;

        [JsonProperty(PropertyName = "mct")]
        public string Title
        {
            get
            {
                return Translate(Translations, nameof(Title), title);
            }
            set
            {
                title = value;
            }
        }

        /// <summary>
        /// OriginalTitle, ShortDescription and TinyDescription are plain properties, so
        /// Translations does not affect them.
        /// </summary>
        [JsonProperty(PropertyName = "mcot")]
        public string OriginalTitle { get; set; }

        private string description;

        [JsonProperty(PropertyName = "mcd")]
        public string Description
        {
            get
            {
                return Translate(Translations, nameof(Description), description);
            }
            set
            {
                description = value;
            }
        }

        [JsonProperty(PropertyName = "mcsd")]
        public string ShortDescription { get; set; }

        [JsonProperty(PropertyName = "mctd")]
        public string TinyDescription { get; set; }

        [JsonProperty(PropertyName = "mcar")]
        public int? AgeRating { get; set; }

        [JsonProperty(PropertyName = "mcmfs")]
        public IEnumerable<MediaFileResultDto> MediaFiles { get; set; }

        [JsonProperty(PropertyName = "mcps")]
        public IEnumerable<PersonResult> Persons { get; set; }

        [JsonProperty(PropertyName = "mcset")]
        public string SeoTitle { get; set; }

        [JsonProperty(PropertyName = "mcsed")]
        public string SeoDescription { get; set; }

        [JsonProperty(PropertyName = "mcei")]
        public string ExternalId { get; set; }

        [JsonProperty(PropertyName = "mcmfrcs")]
        public IEnumerable<string> MediaFileRoleCodenames { get; set; }

        [JsonProperty(PropertyName = "mccs")]
        public IEnumerable<CountryResult> Countries { get; set; }

        [JsonProperty(PropertyName = "mcups")]
        public IEnumerable<PlaylistResult> UserPlaylists { get; set; }

        /// <summary>
        /// Provides the lookup that the Title and Description getters read on each access. It has
        /// no JsonProperty, so the serializer's default naming applies to it.
        /// </summary>
        public TranslationDictionary Translations { get; set; }
    }
}
