/*
 * Reads the portal URL from settings and opens it in the device browser with the title "Join us";
 * on iOS it returns before reading any setting.
 */
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Commands;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Alrito.Play.XF.Commands
{
    /// <summary>
    /// Keeps no state of its own, so every run depends only on the current settings and platform.
    /// </summary>
    public class OpenPortalCommand : AsyncCommand
    {
        private readonly ISettingsManager settingsManager;
        private readonly IExternalLinksService externalLinksService;

        public OpenPortalCommand(
            ISettingsManager settingsManager,
            IExternalLinksService externalLinksService)
        {
            this.settingsManager = settingsManager;
            this.externalLinksService = externalLinksService;
        }

        /// <inheritdoc />
        public override async Task ExecuteAsync()
        {
            // Does nothing on iOS.
            if (Device.RuntimePlatform == Device.iOS)
            {
                return;
            }
            // The setting is read again on each run and never cached, so a changed portal URL
            // applies the next time the command runs.
            var openPortalUrl = this.settingsManager.GetSetting("Video.Urls.PortalUrl") as string;

            // new Uri throws if the portal URL setting is missing or not a string.
            await this.externalLinksService.OpenDeviceBrowserScreenAsync(new Uri(openPortalUrl), "Join us");
        }
    }
}
