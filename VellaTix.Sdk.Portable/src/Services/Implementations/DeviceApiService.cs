/*
 * Sends the user's device requests to the "Device" endpoints through the inherited
 * httpClientService. The device list is read with GET, and register, remove, replace and
 * push-token calls go as POST. Before sending, each method writes the current token and the device
 * platform codename into the caller's args. The register and replace messages are the Dordenor
 * types brought in by the aliases, and they take the token in UserToken instead of Token.
 */
using System.Threading.Tasks;
using Autofac;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Services;
using RegisterDeviceArgs = Dordenor.Video.Devices.Messages.RegisterDeviceArgs;
using RegisterDeviceResponse = Dordenor.Video.Devices.Messages.RegisterDeviceResponse;
using RemoveDeviceArgs = Dordenor.Video.Devices.Messages.RemoveDeviceArgs;
using RemoveDeviceResponse = Dordenor.Video.Devices.Messages.RemoveDeviceResponse;
using ReplaceDeviceArgs = Dordenor.Video.Devices.Messages.ReplaceDeviceArgs;
using ReplaceDeviceResponse = Dordenor.Video.Devices.Messages.ReplaceDeviceResponse;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    /// <summary>
    /// Client for the user's devices (list, register, remove, replace, push token) under the
    /// "Device" codename; every call carries the current token and the device platform.
    /// </summary>
    public class DeviceApiService : DordenorApiService, IDeviceApiService
    {
        private readonly IDevicePlatform devicePlatform;
        private readonly ITokenManager tokenManager;
        /// <summary>
        /// Prefix of every target URL, for example "Device/RegisterDevice".
        /// </summary>
        private readonly string serviceCodename = "Device";

        public DeviceApiService(AppSettings appSettings, IDevicePlatform devicePlatform, ITokenManager tokenManager, ILifetimeScope scope)
            : base(appSettings, scope)
        {
            this.devicePlatform = devicePlatform;
            this.tokenManager = tokenManager;
        }

        /// <summary>
        /// The only read in this class, and so the only GET.
        /// </summary>
        public Task<ApiResponseWrapper<GetDevicesResponse>> GetDevicesAsync(GetDevicesArgs args)
        {
            args.Token = tokenManager.Token;
            args.PlatformCodename = devicePlatform.PlatformCodename;
            return httpClientService.DoGetAsync<GetDevicesArgs, GetDevicesResponse>(
                new ApiRequestData<GetDevicesArgs>($"{serviceCodename}/GetDevices", args));
        }

        public Task<ApiResponseWrapper<RegisterDeviceResponse>> RegisterDeviceAsync(RegisterDeviceArgs args)
        {
            // The aliased Dordenor message carries the token in UserToken, so the token is written
            // there.
            args.UserToken = tokenManager.Token;
            args.PlatformCodename = devicePlatform.PlatformCodename;
            return httpClientService.DoPostAsync<RegisterDeviceArgs, RegisterDeviceResponse>(
                new ApiRequestData<RegisterDeviceArgs>($"{serviceCodename}/RegisterDevice", args));
        }

        public Task<ApiResponseWrapper<RemoveDeviceResponse>> RemoveDeviceAsync(RemoveDeviceArgs args)
        {
            // Like the other calls, the token is read from tokenManager at call time and
            // overwrites whatever the caller set.
            args.Token = tokenManager.Token;
            args.PlatformCodename = devicePlatform.PlatformCodename;
            return httpClientService.DoPostAsync<RemoveDeviceArgs, RemoveDeviceResponse>(
                new ApiRequestData<RemoveDeviceArgs>($"{serviceCodename}/RemoveDevice", args));
        }

        public Task<ApiResponseWrapper<ReplaceDeviceResponse>> ReplaceDeviceAsync(ReplaceDeviceArgs args)
        {
            // Uses UserToken for the same reason as RegisterDeviceAsync, because it is also an
            // aliased Dordenor message.
            args.UserToken = tokenManager.Token;
            args.PlatformCodename = devicePlatform.PlatformCodename;
            return httpClientService.DoPostAsync<ReplaceDeviceArgs, ReplaceDeviceResponse>(
                new ApiRequestData<ReplaceDeviceArgs>($"{serviceCodename}/ReplaceDevice", args));
        }

        public Task<ApiResponseWrapper<SetPushTokenResponse>> SetPushTokenAsync(SetPushTokenArgs args)
        {
            // Sends the push token in args to the server together with the user's token and the
            // platform codename.
            args.Token = tokenManager.Token;
            args.PlatformCodename = devicePlatform.PlatformCodename;
            return httpClientService.DoPostAsync<SetPushTokenArgs, SetPushTokenResponse>(
                new ApiRequestData<SetPushTokenArgs>($"{serviceCodename}/SetPushToken", args));
        }
    }
}
