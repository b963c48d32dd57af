using System.Threading.Tasks;
using Dordenor.Sdk.Abstractions.Data;
using Dordenor.Sdk.XF.AppStart;
using VellaTix.Sdk.Abstractions.Data.AgeRating;
using VellaTix.Sdk.Portable.Data;
using VellaTix.Sdk.Portable.Infrastructure;
using VellaTix.Sdk.XF.Services;
using Xamarin.Forms;
using DordenorServices = Dordenor.Sdk.Abstractions.Services;
using VellaTixAppStart = VellaTix.Sdk.Abstractions.AppStart;
using VellaTixServices = VellaTix.Sdk.Abstractions.Services;

namespace VellaTix.Sdk.XF.AppStart
{
    /// <summary>
    /// The SDK's start actions: after the service, blocked-device, app-update and cookie-policy
    /// screens, a guest sees the landing page when it is enabled, else the login page when the
    /// login screen is on start, else the tabbed home; a logged-in user sees the tabbed home.
    /// Serves both the Dordenor and the VellaTix start interfaces.
    /// </summary>
    public class TalladexStartActions : StartActionsXf, VellaTixAppStart.IStartActions, VellaTixAppStart.IBootstrapData
    {
        public const string LandingPageKey = "Landing";
        public const string LoginPageKey = "Login";
        public const string TabbedHomePageKey = "TabbedHome";

        protected readonly VellaTixServices.IUserManager userManager;
        protected readonly VellaTixServices.IStartupPagesManager startupPagesManager;
        protected readonly VellaTixServices.IConfigurationContainer<TalladexSdkConfiguration> configurationContainer;

        public TalladexStartActions(
            DordenorServices.IAppUpdateService appUpdateService,
            DordenorServices.IConnectionStateManager connectionStateManager,
            INavigationService navigationService,
            DordenorServices.IServiceModeService serviceModeService,
            DordenorServices.IAppDataContainer<DordenorSdkAppData> dordenorSdkAppDataContainer,
            VellaTixServices.IUserManager userManager,
            VellaTixServices.IStartupPagesManager startupPagesManager,
            VellaTixServices.IConfigurationContainer<TalladexSdkConfiguration> configurationContainer)
            : base(appUpdateService, connectionStateManager, navigationService, serviceModeService, dordenorSdkAppDataContainer)
        {
            this.userManager = userManager;
            this.startupPagesManager = startupPagesManager;
            this.configurationContainer = configurationContainer;
        }

        /// <summary>
        /// Shown on the blocked-device page when the device is not allowed.
        /// </summary>
        public string DisplayMessage { get; set; }

        protected override PageConfiguration MainPage
        {
            get
            {
                var configuration = configurationContainer.Configuration;
                string pageKey = TabbedHomePageKey;

                if (!userManager.IsLoggedIn && configuration.IsLandingPageEnabled)
                {
                    pageKey = LandingPageKey;
                }
                else if (!userManager.IsLoggedIn && configuration.LoginScreenOnStartEnabled)
                {
                    pageKey = LoginPageKey;
                }

                return new PageConfiguration(pageKey) { PageConfigurationType = PageConfigurationType.Main };
            }
        }

        /// <summary>
        /// The user of the last session is signed in again (saved token, else saved credentials)
        /// before MainPage reads IsLoggedIn.
        /// </summary>
        protected override async Task SetupAsync(Dordenor.Sdk.XF.AppStart.IBootstrapXF bootstrap)
        {
            await base.SetupAsync(bootstrap);
            await userManager.LogInAgainAsync();
        }

        protected override PageConfiguration ConfigurationModePage => new PageConfiguration("ServiceMode") { PageConfigurationType = PageConfigurationType.Blocking };

        protected override PageConfiguration BlockedDevicePage => new PageConfiguration("BlockedDevice") { PageConfigurationType = PageConfigurationType.Blocking };

        protected override PageConfiguration AppUpdatePage => new PageConfiguration("AppUpdate", CheckVersionData) { PageConfigurationType = PageConfigurationType.Continuable };

        protected override PageConfiguration CookiePolicyPage => new PageConfiguration("CookiePolicy") { PageConfigurationType = PageConfigurationType.Continuable };

        /// <summary>
        /// The age-rating badges (AgeRatingIcon) read this configuration from the app resources.
        /// </summary>
        protected void LoadAgeRating(IAgeRatingConfiguration ageRatingConfiguration)
        {
            Application.Current.Resources[CalleLinConstants.Configuration.AgeRatingConfiguration] = ageRatingConfiguration;
        }

        Task VellaTixAppStart.IStartActions.StartAppAsync(VellaTixAppStart.IBootstrap bootstrap)
        {
            return StartAppAsync(bootstrap as Dordenor.Sdk.Abstractions.AppStart.IBootstrap);
        }
    }
}
