using Dordenor.Common;
using Dordenor.Common.Contracts;
using System;
using System.Collections.Generic;

namespace Dordenor.Belberel.Tiles.Messages
{
    /// <summary>
    /// Ответ с данными по истории запросов пользователя
    /// </summary>
    public class GetUserHistoryResponse : ServiceResponse
    {
        /// <summary>
        /// Данные о пагинации
        /// </summary>
        public PaginationResult Pagination { get; set; }

        /// <summary>
        /// Данные по истории запросов
        /// </summary>
        public List<UserHistoryResponse> History { get; set; }

        public GetUserHistoryResponse()
        {
            // History starts empty, so a user with no saved queries gets an empty list. Pagination
            // has no default and stays null unless set.
            History = new List<UserHistoryResponse>();
        }
    }

    /// <summary>
    /// Перечень данных ответа по записи пользовательской истории запросов
    /// </summary>
    public class UserHistoryResponse
    {
        /// <summary>
        /// Дата запроса
        /// </summary>
        public DateTimeOffset Date { get; set; }

        /// <summary>
        /// Оригинальный запрос (видимый пользователю)
        /// </summary>
        public string OriginalQuery { get; set; }

        /// <summary>
        /// Обработанный системой запрос (который был выполнен)
        /// </summary>
        public string ProcessedQuery { get; set; }
    }
}
