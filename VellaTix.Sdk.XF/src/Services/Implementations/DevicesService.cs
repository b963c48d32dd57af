/*
 * Extends the base device service with player shutdown and alerts for device-limit API errors.
 * When the devices-count-exceeded code arrives, it shows an alert with the current and maximum
 * device counts. Either answer closes the player, and only the confirming answer also runs the
 * optional handler. When the time-window code arrives, it shows the base class's alert and then
 * closes the player. Closing fires the "DestroyPlayerScope" event, and only while the player scope
 * is live.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Autofac;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Portable.Services.Implementations;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using System.Linq;
using Belberel.Sdk.Portable.Services.Implementations;

namespace VellaTix.Sdk.XF.Services.Implementations
{
    public class DevicesService : BaseDevicesService
    {
        private readonly IPlayerEventFactory playerEventFactory;
        private readonly IPlayerManagerServiceXf playerManagerService;
        private readonly IAlertOnDevicesLimitExceededHandler alertOnDevicesLimitExceededHandler;

        public DevicesService(
            IAlertService alertService,
            IDeviceApiService deviceApiService,
            IDeviceInfo deviceInfo,
            IPlayerEventFactory playerEventFactory,
            IResponseHandler responseHandler, 
            IUserManager userManager, 
            IStringsService stringsService,
            IPlayerManagerServiceXf playerManagerService,
            ILifetimeScope scope, 
            IDayFormatService dayFormatService) : base(alertService, deviceApiService, deviceInfo, responseHandler, userManager, stringsService, 
            scope, dayFormatService)
        {
            this.playerEventFactory = playerEventFactory;
            this.playerManagerService = playerManagerService;

            // ResolveOptional gives null when no handler is registered, so the field is checked
            // before use.
            this.alertOnDevicesLimitExceededHandler = scope.ResolveOptional<IAlertOnDevicesLimitExceededHandler>();
        }

        protected override async Task ClosePlayerAsync()
        {
            // When the player scope is not live, there is nothing to destroy and the call does
            // nothing.
            if (this.playerManagerService.PlayerScopeIsLife)
            {
                await this.playerEventFactory.ExecuteAsync("DestroyPlayerScope");
            }
        }

        protected override async Task HandleApiErrorResponseAsync<T>(ApiResponseWrapper<T> response)
        {
            // The device list is fetched for every error response, even for codes the switch below
            // ignores.
            IEnumerable<DeviceDataModel> devices = await base.GetDevicesAsync();

            // The numeric API code is cast to ResponseCode. Codes other than the two cases fall
            // through with no alert and no player shutdown.
            switch ((ResponseCode)response.ApiResponse.Result.Code)
            {
                case ResponseCode.OnDevicesCountExceeded:
                    await HandleOnDevicesLimitExceededErrorAsync(devices);
                    break;
                case ResponseCode.DevicesInTimeWindowCountExceeded:
                    await HandleDevicesInTimeWindowCountExceededErrorAsync();
                    break;
            }
        }

        private async Task HandleOnDevicesLimitExceededErrorAsync(IEnumerable<DeviceDataModel> devices)
        {
            // Covers a null list by fetching the devices again, so Count below always has a
            // sequence.
            if (devices == null)
            {
                devices = await base.GetDevicesAsync();
            }

            int numberOfDevices = devices.Count();
            int maxUserDeviceCount = this.MaxUserDeviceCount;

            // The anonymous object fills the numberOfDevices and maxUserDeviceCount placeholders,
            // for example 6 and 5 when one device too many is registered.
            string description = this.stringsService.Format("sdk.toManyDevicesDescription", new { numberOfDevices, maxUserDeviceCount });
            // A true result takes the branch that also runs the optional handler. Both branches
            // close the player.
            if (await this.alertService.DisplayAlertAsync(
                this.stringsService.Format("sdk.toManyDevices"), 
                description,
                this.stringsService.Format("sdk.goToSettings"), 
                this.stringsService.Format("sdk.cancel")))
            {
                // The player is closed before the handler runs, so the handler starts with no live
                // player scope.
                await this.ClosePlayerAsync();
                if (this.alertOnDevicesLimitExceededHandler != null)
                {
                    await this.alertOnDevicesLimitExceededHandler.HandleAsync();
                }
            }
            else
            {
                await this.ClosePlayerAsync();
            }
        }

        private async Task HandleDevicesInTimeWindowCountExceededErrorAsync()
        {
            // The alert is awaited first, so the player is closed only after it completes.
            await base.ShowAlertOnDevicesInTimeWindowCountExceededAsync();
            await this.ClosePlayerAsync();
        }
    }
}
