/*
 * Recording state: Scheduled 0, Recorded 1, Failed 2.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public enum RecordStatus
    {
        Scheduled = 0,
        Recorded,
        Failed
    }
}
