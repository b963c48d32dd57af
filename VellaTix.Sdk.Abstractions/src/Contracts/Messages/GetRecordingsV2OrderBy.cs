/*
 * Sort key for recording lists: start time (0) or title (1).
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public enum GetRecordingsV2OrderBy
    {
        StartTime,
        Title
    }
}
