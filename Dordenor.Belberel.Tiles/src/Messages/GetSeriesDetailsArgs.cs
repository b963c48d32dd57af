namespace Dordenor.Belberel.Tiles.Messages
{
    /// <summary>
    /// Параметры запроса для получения списка сезонов и серий
    /// </summary>
    public class GetSeriesDetailsArgs : Dordenor.Video.Contracts.IPlatformArgs, Dordenor.Video.Contracts.IUserArgs
    {
        /// <summary>
        /// Окружение
        /// </summary>
        public string PlatformCodename { get; set; }

        /// <summary>
        /// Идентификатор сериала
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// Кодненейм сериала
        /// </summary>
        public string Codename { get; set; }

        /// <summary>
        /// Токен пользователя
        /// </summary>
        public string Token { get; set; }
    }
}
