using Dordenor.Video.Contracts.Messages;
using System.Collections.Generic;

namespace Dordenor.Belberel.Tiles.Messages
{
    /// <summary>
    /// Параметры для получения категорий плиток
    /// </summary>
    public class GetCategoriesArgs
    {
        /// <summary>
        /// (Обязательно) Коды типов плиток, которые нужно вывести
        /// </summary>
        public List<string> TileTypes { get; set; }

        /// <summary>
        /// (Опционально) Типы категорий (ContentType в элементе CategoryType) (до 10 категорий в каждом типе)
        /// </summary>
        public List<string> CategoryTypes { get; set; }

        /// <summary>
        /// Окружение
        /// </summary>
        public string PlatformCodename { get; set; }

        /// <summary>
        /// Фильтр по кодненеймам категорий для операции ИЛИ
        /// </summary>
        public List<string> OrCategoryCodenames { get; set; }

        /// <summary>
        /// Фильтр по кодненеймам категорий для операции И
        /// </summary>
        public List<string> AndCategoryCodenames { get; set; }

        /// <summary>
        /// Фильтр по кодненеймам коллекций для выполнения запроса ИЛИ
        /// </summary>
        public List<string> OrCollectionCodenames { get; set; }

        /// <summary>
        /// Фильтр по кодненему продукта
        /// </summary>
        public string ProductCodename { get; set; }

        /// <summary>
        /// Фильтр по типу продукта
        /// </summary>
        public ProductType? ProductType { get; set; }

        /// <summary>
        /// Токен
        /// </summary>
        public string UserToken { get; set; }

        /// <summary>
        /// Кодненейм родительской категории
        /// </summary>
        public string ParentCategoryCodename { get; set; }

        /// <summary>
        /// Список категорий только из плиток, которые находятся в истории или которые куплены.
        /// Если <c>true</c>, то необходимо указать <see cref="UserToken"/>
        /// </summary>
        public bool? IsPurchased { get; set; } = false;
    }
}
