using Dordenor.Belberel.Tiles.Messages.AdvancedFilters;

namespace Dordenor.Belberel.Tiles.Messages
{
    /// <summary>
    /// Параметры для выполнения автодополнения продвинутых фильтров
    /// </summary>
    public class GetFilterAutocompleteArgs : GetFilterArgs
    {
        /// <summary>
        /// Описание конкретного его фильтра, который необходимо дополнить
        /// </summary>
        public AdvancedFilterQueryDefinition FilterQueryDefinition { get; set; }
    }
}
