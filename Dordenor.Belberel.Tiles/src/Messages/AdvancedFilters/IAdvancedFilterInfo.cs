/*
 * Base contract for filter requests; FilterType selects which of the four filter kinds applies.
 */
namespace Dordenor.Belberel.Tiles.Messages.AdvancedFilters
{
    public interface IAdvancedFilterInfo
    {
        FilterType FilterType { get; set; }
    }
}
