/*
 * What a filter selection picks: category, subcategory or sort.
 */
namespace VellaTix.Sdk.Abstractions.Data
{
    public enum FilterSelectType
    {
        Category,
        Subcategory,
        Sort
    }
}
