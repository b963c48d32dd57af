/*
 * Returns the id of the created recording order.
 */
using Dordenor.Common;

namespace Dordenor.Video.Pvr.Messages;

public class ScheduleRecordingOrderResponse : ServiceResponse
{
    public int RecordingOrderId { get; set; }
}
