/*
 * Names the four kinds of advanced filter a request can carry.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages.AdvancedFilters
{
    public enum FilterType
    {
        People,
        Category,
        Country,
        Year
    }
}
