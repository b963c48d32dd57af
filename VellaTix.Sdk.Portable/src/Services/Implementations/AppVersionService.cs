/*
 * Shows a toast with the API host and app version, as a build marker outside the production
 * environments.
 */
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Services;
using System;
using System.Collections.Generic;
using System.Linq;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    public class AppVersionService : IAppVersionService
    {
        private readonly AppSettings appSettings;
        private readonly IToastService toastService;

        public AppVersionService(AppSettings appSettings, IToastService toastService)
        {
            this.appSettings = appSettings;
            this.toastService = toastService;
        }

        public void ToastShow(ToastLength toastLength)
        {
            // The environment check ignores case, so "Prod" and "CLOUD" also suppress the toast; a
            // null Environment matches neither, so the toast is shown.
            if (!new List<string> { "prod", "cloud" }.Any(x => x.Equals(this.appSettings.Environment, StringComparison.OrdinalIgnoreCase)))
            {
                string text = "Host: " + this.appSettings.ApiHost + Environment.NewLine + "VersionNumber: " + this.appSettings.AppVersion;
                toastService.ShowToast(text, toastLength);
            }
        }

    }
}
