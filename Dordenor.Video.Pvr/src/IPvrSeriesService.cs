/*
 * Contract for series recording: one call schedules a series from one of its episodes, and the
 * others create, list and delete recording orders.
 */
using Dordenor.Video.Pvr.Messages;

namespace Dordenor.Video.Pvr;

public interface IPvrSeriesService
{
    ScheduleSeriesRecordingResponse ScheduleSeriesRecording(ScheduleSeriesRecordingArgs args);
    ScheduleRecordingOrderResponse ScheduleRecordingOrder(ScheduleRecordingOrderArgs args);
    GetRecordingOrdersResponse GetRecordingOrders(GetRecordingOrdersArgs args);
    DeleteRecordingOrderResponse DeleteRecordingOrder(DeleteRecordingOrderArgs args);
}
