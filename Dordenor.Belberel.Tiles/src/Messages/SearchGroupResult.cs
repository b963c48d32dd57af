using Dordenor.ResourceStrings.Contracts;
using System.Collections.Generic;

namespace Dordenor.Belberel.Tiles.Messages
{
    public class SearchGroupResult
    {
        /// <summary>
        /// Кодненейм группы
        /// </summary>
        public string GroupCodename { get; set; }
        /// <summary>
        /// Отображаемое имя группы
        /// </summary>
        private string groupDisplayName;
        /// <summary>
        /// Headline из сборки плиток сезонов - видимая конечным пользователям часть отображаемого имени группы
        /// </summary>
        public string GroupDisplayName
        {
            get
            {
                // The getter passes Translations, the key "GroupDisplayName" and the raw value to
                // TranslationHelper.Translate. That key string has to match the keys stored in
                // Translations.
                return TranslationHelper.Translate(this.Translations, "GroupDisplayName", groupDisplayName);
            }
            set
            {
                // Only the raw value is stored, so reads still go through the translation call.
                groupDisplayName = value;
            }
        }

        public TranslationDictionary Translations { get; set; }

        /// <summary>
        /// Общее число плиток, удовлетворяющих условиям запроса (по группе)
        /// </summary>
        public int? TilesCount { get; set; }

        /// <summary>
        /// Найденные плитки
        /// </summary>
        public List<SearchTileResult> Tiles { get; set; } = new List<SearchTileResult>();

        /// <summary>
        /// Признак нечеткого поиска
        /// </summary>
        public bool IsFuzzySearch { get; set; }
    }
}
