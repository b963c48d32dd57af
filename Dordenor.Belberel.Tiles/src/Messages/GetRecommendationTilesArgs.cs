using Dordenor.Video.Contracts;

namespace Dordenor.Belberel.Tiles.Messages
{
    /// <summary>
    /// Параметры запроса для получения рекомендаций.
    /// </summary>
    public class GetRecommendationTilesArgs : IUserArgs
    {
        /// <summary>
        /// Код топлиста для которого необходимо получить рекомендации
        /// </summary>
        public string ToplistCodename { get; set; }

        /// <summary>
        /// Код плитки для которой необходимо получить рекомендации
        /// </summary>
        public string TileId { get; set; }

        /// <summary>
        /// Окружение
        /// </summary>
        public string PlatformCodename { get; set; }

        /// <summary>
        /// Тип сортировки.
        /// Не соответствие указанного типа сортировки и типа сортировки, для которого указан топлист, отбрасывает запрос.
        /// По умолчанию тип сортировки соответствует типу сортировки топлиста.
        /// </summary>
        public RecommendationSortOrderType SortOrder { get; set; }

        /// <summary>
        /// Признак того что необходимо использовать обратный порядок сортировки.
        /// Сортировку по убыванию можно использовать как для ручного типа сортировки так и для типа сортировки по дате
        /// </summary>
        public bool SortDesc { get; set; }

        /// <summary>
        /// Токен пользователя
        /// </summary>
        public string Token { get; set; }

        /// <summary>
        /// Страница (от 0)
        /// </summary>
        public int? Page { get; set; }

        /// <summary>
        /// Контроль ограничения выдачи (от 30 до 1000). Рекомендации по умолчанию - 30.
        /// </summary>
        public int? Limit { get; set; }
    }
}
