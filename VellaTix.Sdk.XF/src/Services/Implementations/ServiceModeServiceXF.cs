/*
 * Adds navigation to the shared service-mode handling. In either mode the base records its state
 * in the app data first. Then the ServiceMode page is opened and every page below it is cleared,
 * so no earlier page is left to go back to.
 */
using System.Threading.Tasks;
using Dordenor.Sdk.Abstractions.Data;
using Dordenor.Sdk.Portable.Services.Implementations;
using DordenorServices = Dordenor.Sdk.Abstractions.Services;

namespace VellaTix.Sdk.XF.Services.Implementations
{
    /// <summary>
    /// Service and configuration mode with a screen: besides marking the app data, either mode
    /// shows the service-mode page as the only page.
    /// </summary>
    public class ServiceModeServiceXF : ServiceModeService, VellaTix.Sdk.Abstractions.Services.IServiceModeService
    {
        /// <summary>
        /// Page key passed to NavigateToAsync to open the service-mode screen.
        /// </summary>
        public const string ServiceModePageKey = "ServiceMode";

        private readonly INavigationService navigationService;

        public ServiceModeServiceXF(
            DordenorServices.ISettingsManager settingsManager,
            DordenorServices.IAppDataContainer<DordenorSdkAppData> appDataContainer,
            INavigationService navigationService)
            : base(settingsManager, appDataContainer)
        {
            this.navigationService = navigationService;
        }

        public override async Task HandleConfigurationModeAsync()
        {
            await base.HandleConfigurationModeAsync().ConfigureAwait(false);
            await ShowServiceModePageAsync().ConfigureAwait(false);
        }

        public override async Task HandleServiceModeAsync()
        {
            await base.HandleServiceModeAsync().ConfigureAwait(false);
            await ShowServiceModePageAsync().ConfigureAwait(false);
        }

        private async Task ShowServiceModePageAsync()
        {
            // Navigation comes before clearing, so the stack never goes empty: the new page is
            // already on top when the older pages are removed.
            await navigationService.NavigationPages.NavigateToAsync(ServiceModePageKey, null, false).ConfigureAwait(false);
            navigationService.NavigationPages.ClearNavigationStack(false);
        }
    }
}
