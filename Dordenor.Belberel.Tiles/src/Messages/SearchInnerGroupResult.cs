using System.Collections.Generic;

namespace Dordenor.Belberel.Tiles.Messages
{
    /// <summary>
    /// Группа результатов поиска по тегам
    /// </summary>
    public class SearchInnerGroupResult : SearchGroupResult
    {
        /// <summary>
        /// Успешность выполнения обработки поискового запроса
        /// </summary>
        public bool Success { get; set; }
        /// <summary>
        /// Код результата обработки поискового запроса
        /// </summary>
        public int Code { get; set; }
        /// <summary>
        /// Кодненейм сообщения об обработке поискового запроса
        /// </summary>
        public string MessageCodename { get; set; }
        /// <summary>
        /// Результаты агрегации по тегам
        /// </summary>
        public List<GroupTag> GroupTags { get; set; } = new List<GroupTag>();
    }

    /// <summary>
    /// Результат агрегации по тегу
    /// </summary>
    public class GroupTag
    {
        /// <summary>
        /// Тег
        /// </summary>
        public string Tag { get; set; }
        /// <summary>
        /// Количество документов, содержащих тег
        /// </summary>
        public int DocCount { get; set; }
    }
}
