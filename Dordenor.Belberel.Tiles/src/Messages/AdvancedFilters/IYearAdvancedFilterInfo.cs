/*
 * Year filter request with From and To bounds, each a nullable int.
 */
namespace Dordenor.Belberel.Tiles.Messages.AdvancedFilters
{
    public interface IYearAdvancedFilterInfo: IAdvancedFilterInfo
    {
        int? From { get; set; }
        int? To { get; set; }
    }
}
