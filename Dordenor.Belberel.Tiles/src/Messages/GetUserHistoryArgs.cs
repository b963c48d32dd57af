namespace Dordenor.Belberel.Tiles.Messages
{
    /// <summary>
    /// Параметры для запроса истории пользователя
    /// </summary>
    public class GetUserHistoryArgs
    {
        /// <summary>
        /// Токен пользователя
        /// </summary>
        public string Token { get; set; }

        /// <summary>
        /// Окружение
        /// </summary>
        public string PlatformCodename { get; set; }

        /// <summary>
        /// Максимальное количество записей, выдаваемых в рамках одного запроса
        /// </summary>
        public int Limit { get; set; }

        /// <summary>
        /// Страница, на которой выполняется выдача данных (от 0).
        /// Рассчитывается относительно лимита
        /// </summary>
        public int Page { get; set; }
    }
}
