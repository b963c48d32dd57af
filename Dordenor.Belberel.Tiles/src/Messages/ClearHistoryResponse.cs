using Dordenor.Common;

namespace Dordenor.Belberel.Tiles.Messages
{
    /// <summary>
    /// Ответ по результату очистки истории поиска
    /// </summary>
    public class ClearHistoryResponse : ServiceResponse
    {
        /// <summary>
        /// Количество удаленных запросов истории (если записей не было, то ожидаем 0)
        /// </summary>
        public long DeletedCount;
    }
}
