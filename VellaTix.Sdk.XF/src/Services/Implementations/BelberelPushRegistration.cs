/*
 * Keeps the backend's push token for this device in step with OneSignal. Registering sends the
 * OneSignal user id under the device key. Unregistering sends a null token under the same key.
 * Registration quietly does nothing unless OneSignal reports itself registered and the session
 * token is valid. Unregistration has no such check.
 */
using System;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Services;

namespace VellaTix.Sdk.XF.Services.Implementations
{
    public class BelberelPushRegistration : IBelberelPushRegistration
    {
        private readonly ITokenManager tokenManager;
        private readonly IOneSignalService oneSignalService;
        private readonly IDeviceApiService deviceApiService;
        /// <summary>
        /// Lazy, so the devices service is only built when a token call is actually sent; an early
        /// return in RegisterForPushAsync never touches it.
        /// </summary>
        private readonly Lazy<IDevicesService> devicesService;

        public BelberelPushRegistration(ITokenManager tokenManager, IOneSignalService oneSignalService, IDeviceApiService deviceApiService,
            Lazy<IDevicesService> devicesService)
        {
            this.tokenManager = tokenManager;
            this.oneSignalService = oneSignalService;
            this.deviceApiService = deviceApiService;
            this.devicesService = devicesService;
        }

        public async Task RegisterForPushAsync()
        {
            if (!oneSignalService.IsRegistered || tokenManager.TokenValidity != TokenValidity.Valid)
            {
                return;
            }

            await deviceApiService.SetPushTokenAsync(new SetPushTokenArgs
            {
                DeviceKey = devicesService.Value.DeviceId,
                PushToken = oneSignalService.UserId
            });
        }

        public async Task UnregisterFromPushAsync()
        {
            await deviceApiService.SetPushTokenAsync(new SetPushTokenArgs
            {
                DeviceKey = devicesService.Value.DeviceId,
                PushToken = null
            });
        }
    }
}
