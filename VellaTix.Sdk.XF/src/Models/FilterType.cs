/*
 * Enumerates the three kinds of filter: category, subcategory and sort order.
 */
namespace VellaTix.Sdk.XF.Models
{
    public enum FilterType
    {
        Category,
        Subcategory,
        Sort
    }
}
