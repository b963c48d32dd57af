/*
 * Lists app and device facts as label/value items, adding the user's login only when someone is
 * signed in. Commands are created before the items because the version item takes
 * EnableDebugModeCommand as its tap command. Tapping it toggles the model's debug flag, which
 * gates the cache and report actions. Clearing the cache and sending the report each show a toast
 * after the awaited call.
 */
using System;
using System.Windows.Input;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Infrastructure;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Extensions;
using VellaTix.Sdk.Portable.Services;
using VellaTix.Sdk.XF.Models;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Controllers
{
    /// <summary>
    /// The system page: app version, device, system, device id, platform and the signed-in user.
    /// Tapping the version row switches the diagnostic mode, which offers clearing the app's
    /// cache and sending a diagnostic report to the error tracker.
    /// </summary>
    public class SystemController : BaseController<SystemModel>
    {
        private readonly ICacheProvider cacheProvider;
        private readonly IStringsService stringsService;
        private readonly IToastService toastService;

        public SystemController(
            AppSettings appSettings,
            IDeviceInfo deviceInfo,
            IDevicePlatform devicePlatform,
            IUserManager userManager,
            ICacheProvider cacheProvider,
            IStringsService stringsService,
            IToastService toastService)
        {
            this.cacheProvider = cacheProvider;
            this.stringsService = stringsService;
            this.toastService = toastService;

            // Must come before the items: EnableDebugModeCommand is null until this runs, and the
            // version item copies its value below.
            SetCommands();

            Model.Items.Add(new SystemItemModel { Label = stringsService.Format("sdk.appVersion"), Value = appSettings.AppVersion, ItemCommand = EnableDebugModeCommand });
            // Trim drops the space when one part is empty; for example, an empty manufacturer and
            // model "X1" give "X1".
            Model.Items.Add(new SystemItemModel { Label = stringsService.Format("sdk.systemDevice"), Value = $"{deviceInfo.Manufacturer} {deviceInfo.Model}".Trim() });
            Model.Items.Add(new SystemItemModel { Label = stringsService.Format("sdk.systemOs"), Value = $"{deviceInfo.Platform} {deviceInfo.Version}" });
            Model.Items.Add(new SystemItemModel { Label = stringsService.Format("sdk.systemDeviceId"), Value = deviceInfo.Id });
            Model.Items.Add(new SystemItemModel { Label = stringsService.Format("sdk.systemPlatform"), Value = devicePlatform.PlatformCodename });
            if (userManager.IsLoggedIn)
            {
                // The value is null when the profile is missing.
                Model.Items.Add(new SystemItemModel { Label = stringsService.Format("sdk.loginInputLabel"), Value = userManager.UserProfile?.Login });
            }
        }

        public ICommand EnableDebugModeCommand { get; private set; }

        public ICommand ClearCacheCommand { get; private set; }

        public ICommand SendToSentryCommand { get; private set; }

        protected override void SetCommands()
        {
            base.SetCommands();

            // Each tap flips the flag: on, off, on.
            EnableDebugModeCommand = new Command(() => Model.IsDebugModeEnabled = !Model.IsDebugModeEnabled);
            ClearCacheCommand = new Command(async () =>
            {
                // The toast shows only after the clear completes; if ClearAsync throws, no toast
                // appears.
                await cacheProvider.ClearAsync();
                toastService.ShowToast(stringsService.Format("sdk.clearAppCache"));
            });
            SendToSentryCommand = new Command(async () =>
            {
                // The exception is created only to be sent at info level; it is never thrown.
                await new Exception("Diagnostic report sent from the system page").SendToSentryAsync(ErrorLevel.Info);
                toastService.ShowToast(stringsService.Format("sdk.systemReportSent"));
            });
        }
    }
}
