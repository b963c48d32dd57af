/*
 * Request to delete one local PVR recording, chosen by RecordingId, for UserToken.
 */
using Dordenor.Common;

namespace Dordenor.Video.Pvr.Messages;

public class DeleteLocalRecordingArgs
{
    public string UserToken { get; set; }
    public int RecordingId { get; set; }
}
