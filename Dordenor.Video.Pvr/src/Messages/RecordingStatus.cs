namespace Dordenor.Video.Pvr.Messages;

/// <summary>
/// Has Canceled, which the V2 filter enum RecordStatus lacks.
/// </summary>
public enum RecordingStatus
{
    Scheduled,
    Recorded,
    Failed,
    Canceled,
    // The newer name of Scheduled.
    Schedule = Scheduled
}
