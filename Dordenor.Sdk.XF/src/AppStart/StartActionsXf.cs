/*
 * Decides and opens an app's first page once the bootstrapper is configured. StartAppAsync skips
 * everything in service mode. Otherwise it runs the SetupAsync hook, then builds and runs an
 * action that picks a page through GetAppMainPage and asks the IBootstrapXF to show it. Subclasses
 * give MainPage and may give special pages; the public flags and CheckVersionData, set before the
 * choice runs, decide which page wins. The stored action lets ContinueToMainPageAsync repeat the
 * choice later.
 */
namespace Dordenor.Sdk.XF.AppStart
{
    using System;
    using System.Threading.Tasks;
    using Abstractions.AppStart;
    using Abstractions.Data;
    using Abstractions.Services;
    using Dordenor.Modules.Mobile.Logging;
    using VellaTix.Sdk.XF.Services;
    using Xamarin.Essentials;

    public abstract class StartActionsXf: IStartActions, IBootstrapData
    {
        protected readonly IAppUpdateService appUpdateService;
        protected readonly IConnectionStateManager connectionStateManager;
        protected readonly INavigationService navigationService;
        protected readonly IServiceModeService serviceModeService;
        protected readonly IAppDataContainer<DordenorSdkAppData> dordenorSdkAppDataContainer;

        /// <summary>
        /// Reads the stored flag; false when it has never been saved.
        /// </summary>
        protected bool HasUserAcceptedCookiePolicy => Preferences.Get("hasUserAcceptedCookiePolicy", false);

        public CheckVersionData CheckVersionData { get; set; }

        public string CookiePolicyCodename { get; set; }

        public bool IsDeviceAllowed { get; set; }

        public bool IsSuperUser { get; set; }
        /// <summary>
        /// Required: StartAppAsync rejects a null page or one with a blank Name.
        /// </summary>
        protected abstract PageConfiguration MainPage { get; }
        /// <summary>
        /// Special pages default to null, which turns their check in GetAppMainPage off.
        /// </summary>
        protected virtual PageConfiguration AppUpdatePage => null;
        protected virtual PageConfiguration BlockedDevicePage => null;
        protected virtual PageConfiguration CookiePolicyPage => null;
        protected virtual PageConfiguration ConfigurationModePage => null;

        /// <summary>
        /// Set by StartAppAsync only when it is given an IBootstrapXF; null until then.
        /// </summary>
        protected Func<Task> ContinueToMainPageActionAsync { get; private set; }
        public StartActionsXf(IAppUpdateService appUpdateService, IConnectionStateManager connectionStateManager, INavigationService navigationService, IServiceModeService serviceModeService, IAppDataContainer<DordenorSdkAppData> dordenorSdkAppDataContainer)
        {
            this.appUpdateService = appUpdateService;
            this.connectionStateManager = connectionStateManager;
            this.navigationService = navigationService;
            this.serviceModeService = serviceModeService;
            this.dordenorSdkAppDataContainer = dordenorSdkAppDataContainer;
        }

        public async Task StartAppAsync(IBootstrap bootstrap)
        {
            // In service mode no page is chosen and none is shown.
            if (this.dordenorSdkAppDataContainer.Data.IsInServiceMode)
            {
                return;
            }

            Contract.Requires<ArgumentNullException>(MainPage != null && !string.IsNullOrWhiteSpace(MainPage.Name), "Main page configuration must be set up before running StartAppAsync");

            // A bootstrapper that is not an IBootstrapXF passes the checks but shows no page.
            var bootstrapXf = bootstrap as IBootstrapXF;
            if (bootstrapXf != null)
            {
                this.ContinueToMainPageActionAsync = async () =>
                {
                    var mainPage = this.GetAppMainPage();

                    if (mainPage.PageConfigurationType == Abstractions.Data.PageConfigurationType.Popup)
                    {
                        // For a popup, PostSetupAsync is hooked to run after the page switch; it
                        // unhooks itself after its first run.
                        bootstrapXf.MainPageSet += this.PostSetupAsync;
                    }

                    await bootstrapXf.SetAppMainPageAsync(mainPage.Name, mainPage.Parameter);
                };

                // SetupAsync runs before the first page choice, so values it sets affect
                // GetAppMainPage.
                await this.SetupAsync(bootstrapXf);
                await this.ContinueToMainPageActionAsync();
            }
        }

        public async Task ContinueToMainPageAsync()
        {
            // Does nothing before StartAppAsync has built the action.
            if (this.ContinueToMainPageActionAsync != null)
            {
                await this.ContinueToMainPageActionAsync();
            }
        }

        /// <summary>
        /// Navigates to the currently chosen page and clears the stack, without going through the
        /// bootstrapper or raising MainPageSet.
        /// </summary>
        public async Task ResetNavigationAsync()
        {
            var mainPage = this.GetAppMainPage();
            await this.navigationService.NavigationPages.NavigateToAsync(mainPage.Name, mainPage.Parameter, false);
            this.navigationService.NavigationPages.ClearNavigationStack(false);
        }

        protected virtual async Task SetupAsync(IBootstrapXF bootstrap)
        {
            // Default hook does nothing.
            _ = await Task.FromResult(0);
        }

        /// <summary>
        /// First match wins: configuration mode for non-super users, blocked device, app update,
        /// missing cookie consent, then MainPage. For example, a disallowed device whose user has
        /// not accepted cookies gets BlockedDevicePage when both pages are set.
        /// </summary>
        protected virtual PageConfiguration GetAppMainPage()
        {
            PageConfiguration appMainPage;
            if (!this.IsSuperUser && this.serviceModeService.CheckIsInConfigurationMode() && this.ConfigurationModePage != null)
            {
                appMainPage = ConfigurationModePage;
            }
            else if (!this.IsDeviceAllowed && this.BlockedDevicePage != null)
            {
                appMainPage = BlockedDevicePage;
            }
            else if (this.AppUpdatePage != null && this.appUpdateService.CheckIfAppUpdatePageShouldBeDisplayed(this.CheckVersionData) != CheckVersionAction.NoDialogNeed)
            {
                // Any update check result other than NoDialogNeed shows the update page.
                appMainPage = AppUpdatePage;
            }
            else if (!this.HasUserAcceptedCookiePolicy && !string.IsNullOrWhiteSpace(this.CookiePolicyCodename) && this.CookiePolicyPage != null)
            {
                // The cookie page shows only when the policy is unaccepted and
                // CookiePolicyCodename is not blank.
                appMainPage = this.CookiePolicyPage;
            }
            else
            {
                appMainPage = MainPage;
            }

            return appMainPage;
        }

        protected virtual async Task PostSetupAsync(IBootstrapXF bootstrap)
        {
            _ = await Task.FromResult(0);

            // An override that skips this removal stays subscribed and runs on every later
            // main-page switch.
            bootstrap.MainPageSet -= this.PostSetupAsync;
        }
    }
}
