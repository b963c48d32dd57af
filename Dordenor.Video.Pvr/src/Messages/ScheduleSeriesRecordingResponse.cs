/*
 * Returns the id of the recording order made for the series.
 */
using Dordenor.Common;

namespace Dordenor.Video.Pvr.Messages;

public class ScheduleSeriesRecordingResponse : ServiceResponse
{
    public int RecordingOrderId { get; set; }
}
