using Dordenor.Common;
using System.Collections.Generic;

namespace Dordenor.Belberel.Tiles.Messages
{
    /// <summary>
    /// Результат запроса автодополнения продвинутых фильтров
    /// </summary>
    public class GetFilterAutocompleteResponse : ServiceResponse
    {
        /// <summary>
        /// Словарь пар (значение фильтра - отображаемое имя фильтра)
        /// </summary>
        public IDictionary<string, string> FilterOptions { get; set; }
    }
}
