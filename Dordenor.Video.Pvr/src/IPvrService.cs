/*
 * Contract for single PVR recordings and their assets. It creates assets, schedules and deletes
 * recordings both in general and on local PVR devices, and lists recordings, channels, asset
 * statuses and local recording devices.
 */
using Dordenor.Video.Pvr.Messages;

namespace Dordenor.Video.Pvr;

public interface IPvrService
{
    PvrCreateAssetResponse CreateAsset(PvrCreateAssetArgs args);
    ScheduleRecordingResponse ScheduleRecording(ScheduleRecordingArgs args);
    ScheduleLocalPvrRecordingResponse ScheduleLocalPvrRecording(ScheduleLocalPvrRecordingArgs args);
    DeleteRecordingResponse DeleteRecording(DeleteRecordingArgs args);
    DeleteLocalRecordingResponse DeleteLocalRecording(DeleteLocalRecordingArgs args);
    GetRecordingsResponse GetRecordings(GetRecordingsArgs args);
    GetChannelsResponse GetChannels(GetChannelsArgs args);
    /// <summary>
    /// Paged variant of GetRecordings; its response adds a Pagination block to the same recording
    /// list.
    /// </summary>
    GetRecordingsV2Response GetRecordingsV2(GetRecordingsV2Args args);
    GetPvrAssetStatusResponse GetPvrAssetStatus(GetPvrAssetStatusArgs args);
    GetLocalPvrDevicesResponse GetLocalPvrDevices(GetLocalPvrDevicesArgs args);
}
