/*
 * Opens the product purchase page in the device browser, using a URL read from the settings under
 * VellaTix.Product.ExternalPageUrl.
 */
using System;
using System.Windows.Input;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Commands;

namespace VellaTix.Sdk.XF.Commands
{
    public class GoToPurchaseExternalPageCommand : BaseCommand, ICommand
    {
        private readonly IExternalLinksService externalLinksService;
        private readonly ISettingsManager settingsManager;

        public GoToPurchaseExternalPageCommand(
            IExternalLinksService externalLinksService,
            ISettingsManager settingsManager
        )
        {
            this.externalLinksService = externalLinksService;
            this.settingsManager = settingsManager;
        }

        public override void Execute()
        {
            string externalPageUrl = settingsManager.GetSetting<string>("VellaTix.Product.ExternalPageUrl");
            // A missing or unparsable setting fails TryCreate, and then nothing opens. Relative
            // URIs are accepted as well as absolute ones.
            if (Uri.TryCreate(externalPageUrl, UriKind.RelativeOrAbsolute, out var uri))
            {
                // An empty string is passed as the second argument to the browser service.
                externalLinksService.OpenDeviceBrowserScreenAsync(uri, string.Empty);
            }
        }
    }
}
