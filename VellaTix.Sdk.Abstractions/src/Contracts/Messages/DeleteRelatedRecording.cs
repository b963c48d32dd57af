/*
 * Says which related recordings to delete; RemoveSchedule is another name for Scheduled, value 1.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public enum DeleteRelatedRecording
    {
        All =0,
        Scheduled,
        Recorded,
        // The newer name.
        RemoveSchedule = Scheduled
    }
}
