/*
 * Sort direction; Ascending and Descending are aliases of Asc (0) and Desc (1).
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public enum SortDirection
    {
        Asc,
        Desc,
        // The newer names.
        Ascending = Asc,
        Descending = Desc
    }
}
