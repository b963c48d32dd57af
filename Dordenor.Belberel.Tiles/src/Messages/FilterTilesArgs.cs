using System.Collections.Generic;

namespace Dordenor.Belberel.Tiles.Messages
{
    /// <summary>
    /// Page is zero-based and counted in units of Limit. For example, Page 2 with Limit 20 starts
    /// at item 40.
    /// </summary>
    public class FilterTilesArgs
    {
        /// <summary>
        /// Инфо API
        /// </summary>
        public string PlatformCodename { get; set; }

        /// <summary>
        /// Страница (от 0)
        /// </summary>
        public int Page { get; set; }

        /// <summary>
        /// Максимум результатов на страницу
        /// </summary>
        public int Limit { get; set; }

        /// <summary>
        /// Важен порядок сортировок для алгоритма комплексной сортировки,
        /// сначала обрабатывается первый, потом последующие методом слоеного пирога
        /// </summary>
        public List<SortInfo> Sort { get; set; }
    }

    /// <summary>
    /// Информация о сортировке
    /// </summary>
    public class SortInfo
    {
        /// <summary>
        /// Поле для запроса сортировки, например «Title»
        /// (Например, для сортировки по числовом полю ReleaseDate — 'QYearIntIdentifier:ReleaseDate')
        /// </summary>
        public string Field { get; set; }

        /// <summary>
        /// Порядок сортировки
        /// </summary>
        public SortDirection Direction { get; set; }

        /// <summary>
        /// Значение из IndexValue того объекта, который необходимо определить сортировкой
        /// </summary>
        public bool IsRaw { get; set; }

        /// <summary>
        /// Only the exact, case-sensitive name "Title" turns on collation-aware ordering. Names
        /// like "title" or 'QYearIntIdentifier:ReleaseDate' do not.
        /// </summary>
        public bool ShouldUseCollation => Field == "Title";
    }
}
