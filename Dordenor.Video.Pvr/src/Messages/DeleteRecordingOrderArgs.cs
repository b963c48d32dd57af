/*
 * Request to delete a recording order. DeleteRelatedRecordings is nullable, so null means no
 * choice among All, Scheduled or Recorded was made.
 */
using Dordenor.Common;

namespace Dordenor.Video.Pvr.Messages;

public class DeleteRecordingOrderArgs
{
    public string Token { get; set; }
    public string PlatformCodename { get; set; }
    public int RecordingOrderId { get; set; }
    public DeleteRelatedRecording? DeleteRelatedRecordings { get; set; }
}

public enum DeleteRelatedRecording
{
    All,
    Scheduled,
    Recorded
}
