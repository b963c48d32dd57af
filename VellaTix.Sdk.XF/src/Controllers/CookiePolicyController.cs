/*
 * Drives the cookie-consent screen shown during start. On first appearance it loads the CMS
 * content named by the bootstrap codename and fills the model; later appearances reuse that
 * content. Accepting writes a boolean preference, then hands control to the start actions. Learn
 * more builds a portal URL from a setting and the same codename, lets the page restore its bar,
 * then pushes the details page with that URI.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.XF.Models;
using VellaTix.Sdk.XF.Pages;
using VellaTix.Sdk.XF.Services;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Controllers
{
    /// <summary>
    /// The cookie-policy consent at start: shows the CMS content named by the bootstrap's cookie
    /// policy codename; accepting stores the consent and continues to the main page, "learn
    /// more" opens the policy's portal page.
    /// </summary>
    public class CookiePolicyController : BaseController<CookiePolicyModel>, IAppearingAsync
    {
        /// <summary>
        /// Public, so other code can read the same preference key; the value is stored as a bool
        /// through Xamarin.Essentials Preferences.
        /// </summary>
        public const string HasUserAcceptedCookiePolicyKey = "hasUserAcceptedCookiePolicy";

        private readonly ICmsApiService cmsApiService;
        private readonly Abstractions.AppStart.IBootstrapData bootstrapData;
        private readonly Abstractions.AppStart.IStartActions startActions;
        private readonly INavigationService navigationService;
        private readonly ISettingsManager settingsManager;

        public CookiePolicyController(
            ICmsApiService cmsApiService,
            Abstractions.AppStart.IBootstrapData bootstrapData,
            Abstractions.AppStart.IStartActions startActions,
            INavigationService navigationService,
            ISettingsManager settingsManager)
        {
            this.cmsApiService = cmsApiService;
            this.bootstrapData = bootstrapData;
            this.startActions = startActions;
            this.navigationService = navigationService;
            this.settingsManager = settingsManager;

            SetCommands();
        }

        /// <summary>
        /// Set by the page: shows its navigation bar again before the details page is pushed.
        /// </summary>
        public Action RestoreBarAction { get; set; }


        public ICommand AcceptCookiePolicyCommand { get; private set; }

        public ICommand LearnMoreCommand { get; private set; }

        public async Task OnAppearingAsync()
        {
            // A non-null Title means the content is already loaded, so the fetch runs once per
            // controller; without a codename there is nothing to request.
            if (Model.Title != null || string.IsNullOrWhiteSpace(bootstrapData.CookiePolicyCodename))
            {
                return;
            }

            IsLoadingIndicatorVisible = true;
            // The finally hides the indicator even when the request throws; the exception still
            // reaches the caller.
            try
            {
                var response = await cmsApiService.GetContentAsync(new GetContentArgs { PageContentCodename = bootstrapData.CookiePolicyCodename }).ConfigureAwait(false);
                // If any level of the response is missing, the model is left untouched and Title
                // stays null, so the next appearance tries again.
                var content = response?.ApiResponse?.Content;
                if (content != null)
                {
                    Model.Title = content.Title;
                    Model.PageContent = content.Text;
                    Model.ImageUrl = content.ImageUrl;
                    // The button is shown only when a portal URL is configured, which matches the
                    // null check in LearnMoreCommand.
                    Model.ShowLearnMoreButton = PolicyUri != null;
                }
            }
            finally
            {
                IsLoadingIndicatorVisible = false;
            }
        }

        protected override void SetCommands()
        {
            base.SetCommands();

            AcceptCookiePolicyCommand = new Command(async () =>
            {
                // The flag is saved before navigating, so it is kept even if the navigation that
                // follows fails.
                Preferences.Set(HasUserAcceptedCookiePolicyKey, true);
                await startActions.ContinueToMainPageAsync();
            });
            LearnMoreCommand = new Command(async () =>
            {
                var uri = PolicyUri;
                if (uri == null)
                {
                    return;
                }

                // RestoreBarAction is optional; when the page has not set it, the details page is
                // still pushed.
                RestoreBarAction?.Invoke();
                await navigationService.NavigationPages.NavigateToAsync<CookiePolicyDetailsPage>(uri);
            });
        }

        /// <summary>
        /// The policy's page on the portal (as CMS pages are shown), or null without a portal.
        /// </summary>
        private Uri PolicyUri
        {
            get
            {
                // The "as string" cast yields null for a missing or non-string setting, and the
                // next check treats that like an empty URL.
                var portalUrl = settingsManager.GetSetting("Video.Urls.PortalUrl") as string;
                if (string.IsNullOrWhiteSpace(portalUrl) || string.IsNullOrWhiteSpace(bootstrapData.CookiePolicyCodename))
                {
                    return null;
                }

                // Example: a portal URL P and codename C give P's scheme and host with path page/C
                // and query webView; any path or query already in the setting is replaced, and a
                // malformed setting makes UriBuilder throw.
                return new UriBuilder(portalUrl) { Path = $"page/{bootstrapData.CookiePolicyCodename}", Query = "webView" }.Uri;
            }
        }
    }
}
