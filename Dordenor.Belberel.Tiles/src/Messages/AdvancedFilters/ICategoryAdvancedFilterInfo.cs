/*
 * Category filter request adding a category type codename to the inherited codenames.
 */
namespace Dordenor.Belberel.Tiles.Messages.AdvancedFilters
{
    public interface ICategoryAdvancedFilterInfo: ICodenamesAdvancedFilterInfo
    {
        string TypeCodename { get; set; }
    }
}
