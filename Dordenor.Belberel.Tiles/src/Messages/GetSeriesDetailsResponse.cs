using System;
using System.Collections.Generic;
using Dordenor.Common;
using Dordenor.Belberel.Tiles.Denormalization;
using Dordenor.ResourceStrings.Contracts;

namespace Dordenor.Belberel.Tiles.Messages
{
    /// <summary>
    /// Результат запроса списка сезонов и серий
    /// </summary>
    public class GetSeriesDetailsResponse: ServiceResponse
    {
        /// <summary>
        /// Сериал
        /// </summary>
        public SeriesTile Series { get; set; }
        /// <summary>
        /// Список сезонов с сериями, сгруппированными батчами
        /// </summary>
        public List<EpisodeGroup> EpisodeGroups { get; set; }
        /// <summary>
        /// Информация о серии для воспроизведения
        /// </summary>
        public TileEpisode EpisodeToPlay { get; set; }
        /// <summary>
        /// Идентификатор выбранного сезона
        /// </summary>
        public string SelectedSeasonId { get; set; }
    }

    /// <summary>
    /// Группа серий
    /// </summary>
    public class EpisodeGroup
    {
        /// <summary>
        /// Raw value as set. Reads of Title do not return this field directly.
        /// </summary>
        private string title;

        /// <summary>
        /// Название сезона
        /// </summary>
        public string Title
        {
            // The getter passes Translations, the key "Title" and the raw value to
            // TranslationHelper.Translate. Renaming the property does not change this key string,
            // so it has to stay in step with the keys stored in Translations.
            get
            {
                return TranslationHelper.Translate(this.Translations, "Title", this.title);
            }
            // The setter stores only the raw value and leaves Translations untouched, so every
            // later read still goes through the translation call.
            set
            {
                title = value;
            }
        }
        /// <summary>
        /// Переводы наименований
        /// </summary>
        public TranslationDictionary Translations { get; set; }
        /// <summary>
        /// Перечень серий
        /// </summary>
        public List<UserTileEpisode> Episodes { get; set; }
        /// <summary>
        /// Признак текущего выбранного сезона
        /// </summary>
        public bool IsSelected { get; set; }
        /// <summary>
        /// Признак плитки "Сезон"
        /// </summary>
        public bool IsSeason { get; set; }
        /// <summary>
        /// Номер сезона, если группа - плитка "Сезон"
        /// </summary>
        public int? SeasonNumber { get; set; }

        /// <summary>
        /// Номер первой серии в группе
        /// </summary>
        public int? FirstEpisodeNumber { get; set; }

        /// <summary>
        /// Номер последней серии в группе
        /// </summary>
        public int? LastEpisodeNumber { get; set; }
    }

    /// <summary>
    /// Серия пользователя
    /// </summary>
    public class UserTileEpisode : TileEpisode
    {
        /// <summary>
        /// Признак того, что серия просмотрена
        /// </summary>
        public bool IsWatched { get; set; }

        /// <summary>
        /// Прогресс просмотра (% просмотра)
        /// </summary>
        public double? ProgressPercent { get; set; }

        /// <summary>
        /// Прогресс просмотра (секунды просмотра)
        /// </summary>
        public int? ProgressSeconds { get; set; }

        /// <summary>
        /// Продолжительность серии
        /// </summary>
        public int? DurationSeconds { get; set; }

        /// <summary>
        /// Дата премьеры дополнительного контента
        /// </summary>
        public DateTimeOffset? PremiereDate { get; set; }
    }

}
