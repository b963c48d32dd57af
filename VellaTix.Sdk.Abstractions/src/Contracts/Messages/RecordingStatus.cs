namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    /// <summary>
    /// Explicit values 0 to 3.
    /// </summary>
    public enum RecordingStatus
    {
        Scheduled = 0,
        Recorded = 1,
        Failed = 2,
        Canceled = 3,
        // The newer names, and the viewed state of a recording.
        ENDED = Recorded,
        INITIATION_SUCCEEDED = Scheduled,
        New = 4,
        Viewed = 5
    }
}
