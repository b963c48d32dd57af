/*
 * Category filter response adding a type codename and a name to its options.
 */
namespace Dordenor.Belberel.Tiles.Messages.AdvancedFilters
{
    public interface ICategoryAdvancedFilterResponse: IOptionsFilterResponse
    {
        string TypeCodename { get; set;  }
        string Name { get; set; }
    }
}
