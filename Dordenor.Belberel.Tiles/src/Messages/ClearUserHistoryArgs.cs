namespace Dordenor.Belberel.Tiles.Messages
{
    /// <summary>
    /// Параметры запроса для очистки истории запросов пользователя
    /// </summary>
    public class ClearUserHistoryArgs
    {
        /// <summary>
        /// Токен пользователя
        /// </summary>
        public string Token { get; set; }

        /// <summary>
        /// Окружение
        /// </summary>
        public string PlatformCodename { get; set; }
    }
}
