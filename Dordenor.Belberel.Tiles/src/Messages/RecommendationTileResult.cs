using System;

namespace Dordenor.Belberel.Tiles.Messages
{
    /// <summary>
    /// From and To are the recommendation's own window. Start and Stop are that window limited by
    /// the toplist's availability. Date-sorted toplists give every item OrderNumber 1, so it cannot
    /// order them.
    /// </summary>
    public class RecommendationTileResult : BaseTileResult
    {
        /// <summary>
        /// Начало действия «Рекомендации» (UTC)
        /// </summary>
        public DateTimeOffset? From { get; set; }

        /// <summary>
        /// Конец действия «Рекомендации» (UTC)
        /// </summary>
        public DateTimeOffset? To { get; set; }

        /// <summary>
        /// Начало действия «Рекомендации» (UTC) с учетом ограничения общей доступности топлиста
        /// </summary>
        public DateTimeOffset? Start { get; set; }

        /// <summary>
        /// Конец действия «Рекомендации» (UTC) с учетом ограничения общей доступности топлиста
        /// </summary>
        public DateTimeOffset? Stop { get; set; }

        /// <summary>
        /// Номер позиции плитки в рамках топлиста.
        /// Для рекомендаций с типом сортировки по дате всегда имеет значение 1
        /// </summary>
        public int OrderNumber { get; set; }
    }
}
