/*
 * Declares the asynchronous PVR API contract. Each call takes one argument object and returns a
 * task of ApiResponseWrapper around its own response type. Most argument and response types are
 * aliases into the Dordenor PVR messages namespace. ScheduleSeriesRecordingArgs is aliased from
 * the parent Dordenor.Video.Pvr namespace instead.
 */
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;
using ScheduleLocalPvrRecordingArgs = Dordenor.Video.Pvr.Messages.ScheduleLocalPvrRecordingArgs;
using ScheduleLocalPvrRecordingResponse = Dordenor.Video.Pvr.Messages.ScheduleLocalPvrRecordingResponse;
using ScheduleRecordingArgs = Dordenor.Video.Pvr.Messages.ScheduleRecordingArgs;
using ScheduleRecordingResponse = Dordenor.Video.Pvr.Messages.ScheduleRecordingResponse;
using ScheduleSeriesRecordingResponse = Dordenor.Video.Pvr.Messages.ScheduleSeriesRecordingResponse;
using ScheduleSeriesRecordingArgs = Dordenor.Video.Pvr.ScheduleSeriesRecordingArgs;
using GetChannelsArgs = Dordenor.Video.Pvr.Messages.GetChannelsArgs;
using GetChannelsResponse = Dordenor.Video.Pvr.Messages.GetChannelsResponse;
using DeleteLocalRecordingArgs = Dordenor.Video.Pvr.Messages.DeleteLocalRecordingArgs;
using DeleteLocalRecordingResponse = Dordenor.Video.Pvr.Messages.DeleteLocalRecordingResponse;
using DeleteRecordingArgs = Dordenor.Video.Pvr.Messages.DeleteRecordingArgs;
using DeleteRecordingResponse = Dordenor.Video.Pvr.Messages.DeleteRecordingResponse;
using DeleteRecordingOrderArgs = Dordenor.Video.Pvr.Messages.DeleteRecordingOrderArgs;
using DeleteRecordingOrderResponse = Dordenor.Video.Pvr.Messages.DeleteRecordingOrderResponse;
using GetRecordingOrdersArgs = Dordenor.Video.Pvr.Messages.GetRecordingOrdersArgs;
using GetRecordingOrdersResponse = Dordenor.Video.Pvr.Messages.GetRecordingOrdersResponse;
using GetRecordingsV2Args = Dordenor.Video.Pvr.Messages.GetRecordingsV2Args;
using GetRecordingsV2Response = Dordenor.Video.Pvr.Messages.GetRecordingsV2Response;

namespace VellaTix.Sdk.Abstractions.Services
{
    /// <summary>
    /// Every member returns a Task of ApiResponseWrapper, so callers await the call and then read
    /// the wrapped response rather than receiving the response type directly.
    /// </summary>
    public interface IPvrApiService
    {
        /// <summary>
        /// Local and cloud recordings use separate delete and schedule calls.
        /// </summary>
        Task<ApiResponseWrapper<DeleteLocalRecordingResponse>> DeleteLocalRecordingAsync(DeleteLocalRecordingArgs args);
        /// <summary>
        /// The non-local counterpart of DeleteLocalRecordingAsync; the two take different argument
        /// and response types, so one's args cannot be passed to the other.
        /// </summary>
        Task<ApiResponseWrapper<DeleteRecordingResponse>> DeleteRecordingAsync(DeleteRecordingArgs args);
        /// <summary>
        /// Deletes a recording order, which is separate from deleting the recording itself.
        /// </summary>
        Task<ApiResponseWrapper<DeleteRecordingOrderResponse>> DeleteRecordingOrderAsync(DeleteRecordingOrderArgs args);
        /// <summary>
        /// The channel types bound here are the aliases into the PVR messages namespace.
        /// </summary>
        Task<ApiResponseWrapper<GetChannelsResponse>> GetChannelsAsync(GetChannelsArgs args);
        /// <summary>
        /// Unlike most calls in this interface, its argument and response types have no alias
        /// above.
        /// </summary>
        Task<ApiResponseWrapper<GetLocalPvrDevicesResponse>> GetLocalPvrDevicesAsync(GetLocalPvrDevicesArgs args);
        Task<ApiResponseWrapper<GetPvrAssetStatusResponse>> GetPvrAssetStatusAsync(GetPvrAssetStatusArgs args);
        /// <summary>
        /// Uses the V2 argument and response types.
        /// </summary>
        Task<ApiResponseWrapper<GetRecordingsV2Response>> GetRecordingsAsync(GetRecordingsV2Args args);
        /// <summary>
        /// Recording orders are fetched separately from the recordings returned by
        /// GetRecordingsAsync, mirroring the separate order delete call.
        /// </summary>
        Task<ApiResponseWrapper<GetRecordingOrdersResponse>> GetRecordingOrdersAsync(GetRecordingOrdersArgs args);
        /// <summary>
        /// Local scheduling pairs with DeleteLocalRecordingAsync, while ScheduleRecordingAsync
        /// below pairs with DeleteRecordingAsync.
        /// </summary>
        Task<ApiResponseWrapper<ScheduleLocalPvrRecordingResponse>> ScheduleLocalPvrRecordingAsync(ScheduleLocalPvrRecordingArgs args);
        /// <summary>
        /// Schedules a single recording, in contrast to the series call that follows.
        /// </summary>
        Task<ApiResponseWrapper<ScheduleRecordingResponse>> ScheduleRecordingAsync(ScheduleRecordingArgs args);
        /// <summary>
        /// Schedules a recording for a whole series.
        /// </summary>
        Task<ApiResponseWrapper<ScheduleSeriesRecordingResponse>> ScheduleSeriesRecordingAsync(ScheduleSeriesRecordingArgs args);
    }
}
