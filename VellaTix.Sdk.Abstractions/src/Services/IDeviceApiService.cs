/*
 * Device API calls: listing, registering, removing and replacing devices and setting a push token.
 * Each call takes one args object and returns its response in ApiResponseWrapper.
 */
using RegisterDeviceArgs = Dordenor.Video.Devices.Messages.RegisterDeviceArgs;
using RegisterDeviceResponse = Dordenor.Video.Devices.Messages.RegisterDeviceResponse;
using RemoveDeviceArgs = Dordenor.Video.Devices.Messages.RemoveDeviceArgs;
using RemoveDeviceResponse = Dordenor.Video.Devices.Messages.RemoveDeviceResponse;
using ReplaceDeviceArgs = Dordenor.Video.Devices.Messages.ReplaceDeviceArgs;
using ReplaceDeviceResponse = Dordenor.Video.Devices.Messages.ReplaceDeviceResponse;
namespace VellaTix.Sdk.Abstractions.Services
{
    using System.Threading.Tasks;
    using Contracts.Messages;
    using Data;

    public interface IDeviceApiService
    {
        /// <summary>
        /// The GetDevices and SetPushToken types come from the imported namespaces, while the
        /// register, remove and replace types are the aliases declared above.
        /// </summary>
        Task<ApiResponseWrapper<GetDevicesResponse>> GetDevicesAsync(GetDevicesArgs args);

        Task<ApiResponseWrapper<RegisterDeviceResponse>> RegisterDeviceAsync(RegisterDeviceArgs args);

        Task<ApiResponseWrapper<RemoveDeviceResponse>> RemoveDeviceAsync(RemoveDeviceArgs args);

        Task<ApiResponseWrapper<ReplaceDeviceResponse>> ReplaceDeviceAsync(ReplaceDeviceArgs args);

        Task<ApiResponseWrapper<SetPushTokenResponse>> SetPushTokenAsync(SetPushTokenArgs args);
    }
}
