/*
 * Runs the app-side steps after a logout. The cache is cleared first, then navigation is either
 * fully reset or tidied in place. Two configuration flags, read fresh on each call, pick the path.
 */
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.AppStart;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Data;
using VellaTix.Sdk.Portable.Services;

namespace VellaTix.Sdk.XF.Services.Implementations
{
    public class LogoutCallbackService : ILogoutCallbackService
    {
        private readonly IConfigurationContainer<TalladexSdkConfiguration> appConfigurationContainer;
        private readonly IStartActions startActions;
        private readonly IClearCacheService clearCacheService;
        private readonly ITabbedPageManager tabbedPageManager;
        private readonly INavigationService navigationService;

        public LogoutCallbackService(IConfigurationContainer<TalladexSdkConfiguration> appConfigurationContainer, IStartActions startActions,
            IClearCacheService clearCacheService, ITabbedPageManager tabbedPageManager, INavigationService navigationService)
        {
            this.appConfigurationContainer = appConfigurationContainer;
            this.startActions = startActions;
            this.clearCacheService = clearCacheService;
            this.tabbedPageManager = tabbedPageManager;
            this.navigationService = navigationService;
        }

        public async Task OnLogoutAsync()
        {
            // Runs before either navigation branch, so the cache is already cleared when pages are
            // reset or closed.
            clearCacheService.ClearCacheBeforeResetNavigation();

            // If either a landing page or the login screen on start is enabled, the start flow
            // rebuilds navigation from scratch; this path wins even when only one flag is set.
            if (appConfigurationContainer.Configuration.IsLandingPageEnabled || appConfigurationContainer.Configuration.LoginScreenOnStartEnabled)
            {
                await startActions.ResetNavigationAsync();
            }
            else
            {
                // Otherwise the user stays in the tabbed shell: open pages are closed first, then
                // the tabs and toolbar are refreshed.
                await navigationService.CloseAllPagesAsync();
                await tabbedPageManager.UpdateTabsAsync();
                tabbedPageManager.UpdateToolbar();
            }
        }
    }
}
