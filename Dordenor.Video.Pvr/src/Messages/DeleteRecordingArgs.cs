/*
 * Request to delete one recording by RecordingId, scoped by token and platform.
 */
using Dordenor.Common;

namespace Dordenor.Video.Pvr.Messages;

public class DeleteRecordingArgs
{
    public string Token { get; set; }
    public string PlatformCodename { get; set; }
    public int RecordingId { get; set; }
}
