using Dordenor.Belberel.Tiles.Denormalization;
using Newtonsoft.Json;
using System.Collections.Generic;


namespace Dordenor.Belberel.Tiles.Messages
{
    /// <summary>
    /// Плитка Сезон
    /// </summary>
    public class SeasonTile : MediaContentTile, IPublishedTile, ICategorizedTile, IManyImagesTile,
        IToplistedTile, IProductedTile,
        IRegionRestrictedTile,
        IPeopleTile, ICountriesTile, ICollectionContentTile, IMediaFilesTile
    {
        /// <summary>
        /// Данные о публикации
        /// </summary>
        [JsonProperty("cp")]
        public List<TilePublicationPeriod> Publication { get; set; }
        /// <summary>
        /// Дата публикации (UTC)
        /// </summary>
        [JsonProperty("cpd")]
        public System.DateTimeOffset PublishDate { get; set; }
        /// <summary>
        /// Дата окончания публикации (UTC)
        /// </summary>
        [JsonProperty("cepd")]
        public System.DateTimeOffset EndPublishDate { get; set; }
        /// <summary>
        /// Категории
        /// </summary>
        [JsonProperty("cca")]
        public List<TileCategory> Categories { get; set; }
        /// <summary>
        /// Плитки с изображениями вертикального формата
        /// </summary>
        [JsonProperty("ci")]
        public List<TileImage> Images { get; set; }
        /// <summary>
        /// Топлисты
        /// </summary>
        [JsonProperty("ct")]
        public List<TileToplist> Toplists { get; set; }
        /// <summary>
        /// Кодненеймы продуктов
        /// </summary>
        [JsonProperty("cpc")]
        public List<string> ProductCodenames { get; set; }
        /// <summary>
        /// Доступ в зависимости от страны включен
        /// </summary>
        [JsonProperty("cirre")]
        public bool IsRegionRestrictionEnabled { get; set; }
        /// <summary>
        /// Доступ в зависимости от страны
        /// </summary>
        [JsonProperty("crr")]
        public List<TileRegionRestriction> RegionRestrictions { get; set; }
        /// <summary>
        /// Люди
        /// </summary>
        [JsonProperty("cpp")]
        public List<TilePerson> People { get; set; }
        /// <summary>
        /// Страны
        /// </summary>
        [JsonProperty("cco")]
        public List<TileCountry> Countries { get; set; }
        /// <summary>
        /// Коллекции
        /// </summary>
        [JsonProperty("ccl")]
        public List<CollectionContentTile> Collections { get; set; }
        /// <summary>
        /// Медиафайлы связанной плитки
        /// </summary>
        [JsonProperty("cmf")]
        public List<Dordenor.Video.Contracts.Messages.MediaFileResult> MediaFiles { get; set; }
        /// <summary>
        /// Сериал
        /// </summary>
        [JsonProperty("srs")]
        public TileSeries Series { get; set; }
        /// <summary>
        /// Необходимо выводить серии в обратном порядке
        /// </summary>
        [JsonProperty("oed")]
        public bool OrderEpisodesDescending { get; set; }
        /// <summary>
        /// Номер плитки-Сезон
        /// </summary>
        [JsonProperty("on")]
        public int OrderNumber { get; set; }
    }
}
