/*
 * Returns the id of the scheduled recording.
 */
using Dordenor.Common;

namespace Dordenor.Video.Pvr.Messages;

public class ScheduleRecordingResponse : ServiceResponse
{
    public int RecordingId { get; set; }
}
