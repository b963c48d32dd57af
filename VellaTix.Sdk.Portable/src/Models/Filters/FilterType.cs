/*
 * Enumerates filter kinds: category, subcategory and sort.
 */
namespace VellaTix.Sdk.Portable.Models.Filters
{
    public enum FilterType
    {
        Category,
        Subcategory,
        Sort
    }
}
