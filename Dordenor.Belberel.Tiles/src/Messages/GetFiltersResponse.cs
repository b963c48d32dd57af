using Dordenor.Common;
using Dordenor.Belberel.Tiles.Messages.AdvancedFilters;
using System.Collections.Generic;

namespace Dordenor.Belberel.Tiles.Messages
{
    /// <summary>
    /// Результат запроса доступных продвинутых фильтров
    /// </summary>
    public class GetFiltersResponse : ServiceResponse
    {
        /// <summary>
        /// Доступные для запроса продвинутые фильтры
        /// </summary>
        public IEnumerable<AdvancedFilterResponse> AdvancedFilters { get; set; }
    }
}
