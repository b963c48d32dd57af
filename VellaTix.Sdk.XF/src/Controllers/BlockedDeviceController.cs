/*
 * Fills the device-not-allowed page when it appears: a localized text formatted from this device's
 * model, platform and version, plus an optional message copied from the bootstrap data.
 */
using System;
using VellaTix.Sdk.Abstractions.AppStart;
using VellaTix.Sdk.Portable.Extensions;
using VellaTix.Sdk.XF.Models;
using VellaTix.Sdk.Abstractions.Services;

namespace VellaTix.Sdk.XF.Controllers
{
    /// <summary>
    /// Controller for the device blocking page
    /// </summary>
    public class BlockedDeviceController : BaseController<BlockedDeviceModel>, IAppearing
    {
        private readonly IBootstrapData bootstrapData;
        private readonly IDeviceInfo deviceInfo;
        private readonly IStringsService stringsService;

        public BlockedDeviceController(
            IBootstrapData bootstrapData,
            IDeviceInfo deviceInfo,
            IStringsService stringsService)
        {
            this.bootstrapData = bootstrapData;
            this.deviceInfo = deviceInfo;
            this.stringsService = stringsService;
        }

        public void OnAppearing()
        {
            // Platform is turned into a string, and the anonymous object hands Model, Platform and
            // Version to stringsService.Format under those property names.
            var deviceText = new
            {
                deviceInfo.Model,
                Platform = deviceInfo.Platform.ToString(),
                deviceInfo.Version
            };

            Model.DeviceNotAllowedText = stringsService.Format("sdk.deviceIsNotAllowedMobile", deviceText);
            // Copied as is on each appearance, so it reflects the bootstrap data at that moment.
            Model.OptionalDisplayMessage = bootstrapData.DisplayMessage;
        }
    }
}
