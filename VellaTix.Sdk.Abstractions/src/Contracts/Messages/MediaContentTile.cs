using VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects;
using System.Collections.Generic;
using Newtonsoft.Json;
using static VellaTix.Sdk.Abstractions.Contracts.Messages.TranslationHelper;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    /// <summary>
    /// Tile for one piece of media content. Its text getters read through Translations, which is
    /// serialised under "mdt".
    /// </summary>
    public class MediaContentTile : BaseTile, IPurchaseOptionsTile
    {
        /// <summary>
        /// Backing field holds the untranslated text. Serialisation reads the getter, so output may
        /// contain translated text.
        /// </summary>
        private string title;

        [JsonProperty("mt")]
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

        private string orginalTitle;

        [JsonProperty("mot")]
        public string OrginalTitle
        {
            get
            {
                return Translate(Translations, nameof(OrginalTitle), orginalTitle);
            }
            set
            {
                orginalTitle = value;
            }
        }

        private string description;

        [JsonProperty("md")]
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

        private string shortDescription;

        [JsonProperty("msd")]
        public string ShortDescription
        {
            get
            {
                return Translate(Translations, nameof(ShortDescription), shortDescription);
            }
            set
            {
                shortDescription = value;
            }
        }

        private string tinyDescription;

        [JsonProperty("mtd")]
        public string TinyDescription
        {
            get
            {
                return Translate(Translations, nameof(TinyDescription), tinyDescription);
            }
            set
            {
                tinyDescription = value;
            }
        }

        /// <summary>
        /// Null means no rating was given.
        /// </summary>
        [JsonProperty("mar")]
        public int? AgeRating { get; set; }

        [JsonProperty("mac")]
        public bool IsAdultContent { get; set; }

        /// <summary>
        /// Null and empty both mean no purchase options.
        /// </summary>
        [JsonProperty("vpo")]
        public List<TilePurchaseOption> PurchaseOptions { get; set; }

        [JsonProperty("cbis")]
        public bool CanBuyInSvod { get; set; }

        /// <summary>
        /// Informacja o tym ile jest dostępnych napisów dla kafelka.
        /// </summary>
        [JsonProperty("mas")]
        public List<TileMediaTrackDto> AvailableSubtitles { get; set; }
        /// <summary>
        /// Informacja o tym ile jest dostępnych ścieżek głosowych dla kafelka.
        /// </summary>
        [JsonProperty("maat")]
        public List<TileMediaTrackDto> AvailableAudioTracks { get; set; }

        /// <summary>
        /// Obecne na wszystkich kafelkach, ale modyfikowana przez filtr publikacji. Jeśli filtr ustawi na false to można nie wyświetlać takiego filmu.
        /// </summary>
        [JsonProperty("voib")]
        public bool VisibleOnlyIfBought { get; set; }

        /// <summary>
        /// Key "mdt" feeds all translated getters in this class.
        /// </summary>
        [JsonProperty("mdt")]
        public TranslationDictionary Translations { get; set; }

        [JsonProperty("mpc")]
        public TilePlayCounts PlayCounts { get; set; }

        /// <summary>
        /// Czy treść posiada przynajmniej jeden strumień do odtworzenia.
        /// </summary>
        [JsonProperty("mhps")]
        public bool HasPlayableStream { get; set; }

        /// <summary>
        /// Czy treść posiada ścieżkę audiodeskrypcji.
        /// </summary>
        [JsonProperty("mchad")]
        public bool HasAudioDescription { get; set; }

        /// <summary>
        /// Czy treść posiada adnotacje w języku migowym.
        /// </summary>
        [JsonProperty("mchsl")]
        public bool HasSignLanguage { get; set; }

        /// <summary>
        /// Czy treść posiada napisy dla niesłyszących.
        /// </summary>
        [JsonProperty("mchs")]
        public bool HasSubtitles { get; set; }

        /// <summary>
        /// Take the SEO Keywords
        /// </summary>
        [JsonProperty("mseok")]
        public string SeoKeywords { get; set; }

        /// <summary>
        /// Take the SEO description
        /// </summary>
        [JsonProperty("mseod")]
        public string SeoDescription { get; set; }

        /// <summary>
        /// Take the SEO Title.
        /// </summary>
        [JsonProperty("mseot")]
        public string SeoTitle { get; set; }

        /// <summary>
        /// Takes a robot tag + rss follow + 
        /// </summary>
        [JsonProperty("mrobt")]
        public string RobotTags { get; set; }

        /// <summary>
        /// Funkcje playera, które należy wyłączyć (i w efekcie skroci się wymagane dane do odtworzenia)
        /// </summary>
        [JsonProperty("mdpf")]
        public DisabledPlayerFeatures DisabledPlayerFeatures { get; set; }
    }
}
