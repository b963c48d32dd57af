/*
 * Kinds of advanced filter; implicit values run from People at 0 to Year at 3.
 */
namespace Dordenor.Belberel.Tiles.Messages.AdvancedFilters
{
    public enum FilterType
    {
        People,
        Category,
        Country,
        Year
    }
}
