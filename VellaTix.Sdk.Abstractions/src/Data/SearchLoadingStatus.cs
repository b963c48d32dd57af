/*
 * State of a search load, with Empty as the default 0.
 */
namespace VellaTix.Sdk.Abstractions.Data
{
    public enum SearchLoadingStatus
    {
        Empty,
        Completed,
        CompletedWithoutPermissions,
        InProgress,
        Cancelled
    }
}
