/*
 * Client for the PVR endpoints of the remote API. Each public method takes an args object built by
 * the caller. It stamps that object with the device platform codename, the current session token,
 * or both, and passes it to the inherited httpClientService as a POST or GET to "Pvr/<Operation>".
 * No state is kept between calls: both values are read from devicePlatform and tokenManager at
 * call time, so a token refreshed between two calls is used by the second. The args are changed in
 * place, so a caller that reuses an instance sees the stamped values, and a null args throws
 * NullReferenceException at the first assignment. GetRecordingsAsync is the only method that adds
 * settings to the request: a "v2/" version and its own encoding for int arrays.
 */
using Autofac;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Services;
using System.Threading.Tasks;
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

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    public class PvrApiService : DordenorApiService, IPvrApiService
    {
        private readonly IDevicePlatform devicePlatform;
        private readonly ITokenManager tokenManager;
        /// <summary>
        /// First path segment of every route here, so DeleteRecordingAsync posts to
        /// "Pvr/DeleteRecording".
        /// </summary>
        private readonly string serviceCodename = "Pvr";

        /// <summary>
        /// appSettings and scope go to the base class; the other two dependencies are kept for
        /// stamping each request.
        /// </summary>
        public PvrApiService(AppSettings appSettings, IDevicePlatform devicePlatform, ITokenManager tokenManager, ILifetimeScope scope) : base(appSettings, scope)
        {
            this.devicePlatform = devicePlatform;
            this.tokenManager = tokenManager;
        }

        public Task<ApiResponseWrapper<DeleteLocalRecordingResponse>> DeleteLocalRecordingAsync(DeleteLocalRecordingArgs args)
        {
            // Only the token is stamped, and it goes into UserToken; no platform codename is set
            // on this request, unlike DeleteRecordingAsync.
            args.UserToken = tokenManager.Token;

            return httpClientService.DoPostAsync<DeleteLocalRecordingArgs, DeleteLocalRecordingResponse>(
                new ApiRequestData<DeleteLocalRecordingArgs>($@"{serviceCodename}/DeleteLocalRecording", args));
        }

        public Task<ApiResponseWrapper<DeleteRecordingResponse>> DeleteRecordingAsync(DeleteRecordingArgs args)
        {
            // Both assignments overwrite whatever the caller already put in these properties.
            args.PlatformCodename = devicePlatform.PlatformCodename;
            args.Token = tokenManager.Token;

            return httpClientService.DoPostAsync<DeleteRecordingArgs, DeleteRecordingResponse>(
                new ApiRequestData<DeleteRecordingArgs>($@"{serviceCodename}/DeleteRecording", args));
        }

        public Task<ApiResponseWrapper<DeleteRecordingOrderResponse>> DeleteRecordingOrderAsync(DeleteRecordingOrderArgs args)
        {
            args.PlatformCodename = devicePlatform.PlatformCodename;
            args.Token = tokenManager.Token;

            return httpClientService.DoPostAsync<DeleteRecordingOrderArgs, DeleteRecordingOrderResponse>(
                new ApiRequestData<DeleteRecordingOrderArgs>($@"{serviceCodename}/DeleteRecordingOrder", args));
        }

        public Task<ApiResponseWrapper<GetChannelsResponse>> GetChannelsAsync(GetChannelsArgs args)
        {
            // The channel listing sends the platform codename but no token.
            args.PlatformCodename = devicePlatform.PlatformCodename;

            return httpClientService.DoGetAsync<GetChannelsArgs, GetChannelsResponse>(
                new ApiRequestData<GetChannelsArgs>($@"{serviceCodename}/GetChannels", args));
        }

        public Task<ApiResponseWrapper<GetLocalPvrDevicesResponse>> GetLocalPvrDevicesAsync(GetLocalPvrDevicesArgs args)
        {
            args.PlatformCodename = devicePlatform.PlatformCodename;
            args.Token = tokenManager.Token;

            return httpClientService.DoGetAsync<GetLocalPvrDevicesArgs, GetLocalPvrDevicesResponse>(
                new ApiRequestData<GetLocalPvrDevicesArgs>($@"{serviceCodename}/GetLocalPvrDevices", args));
        }


        public Task<ApiResponseWrapper<GetPvrAssetStatusResponse>> GetPvrAssetStatusAsync(GetPvrAssetStatusArgs args)
        {
            // This args type spells the property PlatformCodeName, and no token is added, as in
            // GetChannelsAsync.
            args.PlatformCodeName = devicePlatform.PlatformCodename;

            return httpClientService.DoGetAsync<GetPvrAssetStatusArgs, GetPvrAssetStatusResponse>(
                new ApiRequestData<GetPvrAssetStatusArgs>($@"{serviceCodename}/GetPvrAssetStatus", args));
        }

        public Task<ApiResponseWrapper<GetRecordingsV2Response>> GetRecordingsAsync(GetRecordingsV2Args args)
        {
            args.PlatformCodename = devicePlatform.PlatformCodename;
            // On this args type the token goes into TokenValue rather than Token.
            args.TokenValue = tokenManager.Token;

            // The request sets ApiVersion to "v2/" and adds a serializer entry keyed on int[],
            // used for int-array properties of the args.
            return httpClientService.DoGetAsync<GetRecordingsV2Args, GetRecordingsV2Response>(
                    new ApiRequestData<GetRecordingsV2Args>($@"{serviceCodename}/GetRecordings", args)
                    {
                        ApiVersion = "v2/",
                        SerializerFuncs = new System.Collections.Generic.Dictionary<System.Type, System.Func<string, object, string>>
                        {
                            { typeof(int[]), (str, obj) =>
                                {
                                    // The lambda receives a property name and its value; it
                                    // encodes only ProgramIds holding an int[], and a null
                                    // ProgramIds fails the type pattern.
                                    if (str == nameof(GetRecordingsV2Args.ProgramIds) && obj is int[] array)
                                    {
                                        // Joins the ids into one comma-separated pair, so {5, 12,
                                        // 40} becomes "ProgramIds=5,12,40" and an empty array
                                        // becomes "ProgramIds=".
                                        return $"{nameof(GetRecordingsV2Args.ProgramIds)}={string.Join(",",array)}";
                                    }

                                    // Any other int[] property, or a null ProgramIds, gets an
                                    // empty string from this entry.
                                    return string.Empty;
                                }
                            }
                        }
                    }
            );
        }

        public Task<ApiResponseWrapper<GetRecordingOrdersResponse>> GetRecordingOrdersAsync(GetRecordingOrdersArgs args)
        {
            // Recording orders are read with both the platform codename and the token stamped.
            args.PlatformCodename = devicePlatform.PlatformCodename;
            args.Token = tokenManager.Token;

            return httpClientService.DoGetAsync<GetRecordingOrdersArgs, GetRecordingOrdersResponse>(
                new ApiRequestData<GetRecordingOrdersArgs>($@"{serviceCodename}/GetRecordingOrders", args));
        }

        public Task<ApiResponseWrapper<ScheduleLocalPvrRecordingResponse>> ScheduleLocalPvrRecordingAsync(ScheduleLocalPvrRecordingArgs args)
        {
            // As in DeleteLocalRecordingAsync, only UserToken is set here.
            args.UserToken = tokenManager.Token;

            return httpClientService.DoPostAsync<ScheduleLocalPvrRecordingArgs, ScheduleLocalPvrRecordingResponse>(
                new ApiRequestData<ScheduleLocalPvrRecordingArgs>($@"{serviceCodename}/ScheduleLocalPvrRecording", args));
        }

        public Task<ApiResponseWrapper<ScheduleRecordingResponse>> ScheduleRecordingAsync(ScheduleRecordingArgs args)
        {
            // Single and series scheduling are both POSTs that stamp both the platform codename
            // and the token.
            args.PlatformCodename = devicePlatform.PlatformCodename;
            args.Token = tokenManager.Token;

            return httpClientService.DoPostAsync<ScheduleRecordingArgs, ScheduleRecordingResponse>(
                new ApiRequestData<ScheduleRecordingArgs>($@"{serviceCodename}/ScheduleRecording", args));
        }

        public Task<ApiResponseWrapper<ScheduleSeriesRecordingResponse>> ScheduleSeriesRecordingAsync(ScheduleSeriesRecordingArgs args)
        {
            args.PlatformCodename = devicePlatform.PlatformCodename;
            args.Token = tokenManager.Token;

            return httpClientService.DoPostAsync<ScheduleSeriesRecordingArgs, ScheduleSeriesRecordingResponse>(
                new ApiRequestData<ScheduleSeriesRecordingArgs>($@"{serviceCodename}/ScheduleSeriesRecording", args));
        }
    }
}
