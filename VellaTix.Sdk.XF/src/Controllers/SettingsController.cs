/*
 * Builds the settings rows each time the page appears. A logged-in user gets account, restrictions
 * and agreements sections; everyone gets help and the app version. Rate, delete-account and logout
 * rows follow for a logged-in user, plus the products row on Android with in-app purchases. Most
 * rows come from Row, which binds a page key to page navigation; rows that open a popup or modal,
 * or act directly, get a replacement command. The list then goes to the optional
 * ICustomSettingsService before becoming Model.SettingsItems.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Data;
using VellaTix.Sdk.XF.Infrastructure;
using VellaTix.Sdk.XF.Models;
using VellaTix.Sdk.XF.Pages;
using VellaTix.Sdk.XF.Services;
using VellaTix.Sdk.XF.Tiles.Models;
using Xamarin.Forms;
using AppSettings = VellaTix.Sdk.Abstractions.Data.AppSettings;

namespace VellaTix.Sdk.XF.Controllers
{
    /// <summary>
    /// Builds the settings rows (SettingsCellName) for the logged-in user: account, restrictions,
    /// agreements, help, rating the app and the app version, each opening its page; logout ends the session and
    /// resets the navigation as the logout callback decides. An app can add or change rows through
    /// ICustomSettingsService.
    /// </summary>
    public partial class SettingsController : BaseController<SettingsModel>, IAppearingAsync
    {
        protected readonly INavigationService navigationService;
        protected readonly IUserManager userManager;
        protected readonly IStringsService stringsService;
        protected readonly IConfigurationContainer<TalladexSdkConfiguration> configurationContainer;
        protected readonly ILogoutCallbackService logoutCallbackService;
        protected readonly IMasterDetailPageiOSService masterDetailPageService;
        protected readonly AppSettings appSettings;
        /// <summary>
        /// Null when no custom service is registered.
        /// </summary>
        protected readonly ICustomSettingsService customSettingsService;
        protected readonly IRatingService ratingService;
        protected readonly IParentalControlManager parentalControlManager;

        public SettingsController(
            INavigationService navigationService,
            IUserManager userManager,
            IStringsService stringsService,
            IConfigurationContainer<TalladexSdkConfiguration> configurationContainer,
            ILogoutCallbackService logoutCallbackService,
            IMasterDetailPageiOSService masterDetailPageService,
            AppSettings appSettings,
            IEnumerable<ICustomSettingsService> customSettingsServices,
            IRatingService ratingService,
            IParentalControlManager parentalControlManager)
        {
            this.ratingService = ratingService;
            this.parentalControlManager = parentalControlManager;
            this.navigationService = navigationService;
            this.userManager = userManager;
            this.stringsService = stringsService;
            this.configurationContainer = configurationContainer;
            this.logoutCallbackService = logoutCallbackService;
            this.masterDetailPageService = masterDetailPageService;
            this.appSettings = appSettings;
            // Each iteration overwrites the field, so with several registrations only the last one
            // enumerated is used.
            foreach (var service in customSettingsServices)
            {
                customSettingsService = service;
            }
        }

        public SettingsMasterDetailIosPage GetMasterDetailPage() => masterDetailPageService.GetMasterDetailPage();

        public async Task OnAppearingAsync()
        {
            // Rebuilt on every appearance, so login state and profile changes are reflected.
            var cells = BuildCells();
            if (customSettingsService != null)
            {
                // The callback navigates by the page type's name with "Page" removed; for example,
                // a page type named PromoCodePage opens the "PromoCode" key.
                await customSettingsService.UpdateSettingsCells(cells, async page => await navigationService.NavigationPages.NavigateToAsync(page.GetType().Name.Replace("Page", string.Empty)));
            }

            // Assigned after the custom service has finished, so the page only sees the final
            // list.
            Model.SettingsItems = cells;
        }

        /// <summary>
        /// Virtual so a subclass can supply its own rows; the order of the Add calls is the display
        /// order.
        /// </summary>
        protected virtual VellaTix.Sdk.Abstractions.Data.ThreadSafeObservableCollection<SettingsCellModel> BuildCells()
        {
            var configuration = configurationContainer.Configuration;
            var profile = userManager.UserProfile;
            var cells = new VellaTix.Sdk.Abstractions.Data.ThreadSafeObservableCollection<SettingsCellModel>();

            if (userManager.IsLoggedIn)
            {
                cells.Add(Header(SettingsCellName.AccountHeader, "sdk.account"));
                // Shows the e-mail, falling back to the login, with no chevron and no command.
                cells.Add(new SettingsCellModel(SettingsCellName.UserName)
                {
                    FirstLineText = stringsService.Format("sdk.email"),
                    SecondLineText = profile?.Email ?? profile?.Login,
                    IsChevronIconVisible = false
                });
                cells.Add(Row(SettingsCellName.ChangePassword, "sdk.changePassword", "PasswordChange"));
                cells.Add(Row(SettingsCellName.ChangePin, "sdk.changePin", "PinChange"));
                cells.Add(Row(SettingsCellName.Devices, "sdk.yourDevices", "DevicesList"));
                cells.Add(Row(SettingsCellName.AtvLoginPin, "sdk.loginOnTV", "AtvLoginCode"));
                // Promo codes need both the configuration flag and Android.
                if (configuration.ArePromoCodesEnabled && Device.RuntimePlatform == Device.Android)
                {
                    cells.Add(Row(SettingsCellName.UsePromoCode, "sdk.usePromoCode", "PromoCode"));
                }

                cells.Add(Header(SettingsCellName.RestrictionHeader, "sdk.restrictions"));
                // Parental-control rows sit between the restrictions header and the limit rows.
                foreach (var cell in ParentalControlCells())
                {
                    cells.Add(cell);
                }

                // The playback limit is a popup and the locked channels a modal: each closes itself as such.
                var playbackLimit = Row(SettingsCellName.PlaybackLimit, "sdk.playbackLimit", null);
                playbackLimit.Command = new Command(async () => await navigationService.NavigationPopups.OpenPopupAsync("PlaybackLimitChange"));
                cells.Add(playbackLimit);
                var lockedChannels = Row(SettingsCellName.LockedChannels, "sdk.lockedChannels", null);
                lockedChannels.Command = new Command(async () => await navigationService.NavigationModals.OpenModalAsync("BlockedChannelsList"));
                cells.Add(lockedChannels);

                cells.Add(Header(SettingsCellName.AgreementsHeader, "sdk.agreements"));
                var agreements = Row(SettingsCellName.Agreements, "sdk.agreements", null);
                // Passes true as the navigation parameter of the Agreements page.
                agreements.Command = new Command(async () => await navigationService.NavigationPages.NavigateToAsync("Agreements", true));
                cells.Add(agreements);
            }

            // The help section appears whether or not the user is logged in.
            cells.Add(Header(SettingsCellName.HelpHeader, "sdk.help"));
            cells.Add(Row(SettingsCellName.ReadMoreOneLine, "sdk.help", "Help"));
            if (userManager.IsLoggedIn)
            {
                var rate = Row(SettingsCellName.RateThisApp, "sdk.rateAppQuestion", null);
                rate.Command = new Command(async () => await ratingService.ShowRatingDialog(force: true));
                cells.Add(rate);
            }

            // The version row opens the System page and shows the version as its second line.
            var version = Row(SettingsCellName.AppVersion, "sdk.appVersion", "System");
            version.SecondLineText = appSettings.AppVersion;
            cells.Add(version);

            // Delete-account, logout and products rows come last, and only for a logged-in user.
            if (userManager.IsLoggedIn)
            {
                cells.Add(Row(SettingsCellName.DeleteAccount, "sdk.deleteUserAccount", "DeleteAccountConfirmation"));
                var logoutAll = Row(SettingsCellName.LogoutAllDevices, "sdk.logoutAllDevices", null);
                logoutAll.Command = new Command(async () => await LogoutAsync(allDevices: true));
                cells.Add(logoutAll);
                // A button cell: the label and the button text are both the logout string.
                cells.Add(new SettingsCellModel(SettingsCellName.LogoutButton)
                {
                    FirstLineText = stringsService.Format("sdk.logout"),
                    ButtonText = stringsService.Format("sdk.logout"),
                    Command = new Command(async () => await LogoutAsync(allDevices: false))
                });
                // Needs in-app purchases enabled and Android; ProductsSection also starts the
                // change-plan visibility check.
                if (configuration.IsInAppPurchasesEnabled && Device.RuntimePlatform == Device.Android)
                {
                    cells.Add(ProductsSection());
                }
            }

            return cells;
        }

        /// <summary>
        /// Virtual. The logout callback runs after either kind of logout, so it is not reached if
        /// the logout call throws.
        /// </summary>
        protected virtual async Task LogoutAsync(bool allDevices)
        {
            if (allDevices)
            {
                await userManager.LogoutAllDevicesAsync();
            }
            else
            {
                await userManager.LogoutAsync();
            }

            await logoutCallbackService.OnLogoutAsync();
        }

        /// <summary>
        /// Header rows have no chevron and no command.
        /// </summary>
        private SettingsCellModel Header(SettingsCellName name, string textKey) => new SettingsCellModel(name)
        {
            FirstLineText = stringsService.Format(textKey),
            IsChevronIconVisible = false
        };

        /// <summary>
        /// A null pageKey gives a row without a command, and the caller assigns one; otherwise the
        /// command captures pageKey.
        /// </summary>
        private SettingsCellModel Row(SettingsCellName name, string textKey, string pageKey) => new SettingsCellModel(name)
        {
            FirstLineText = stringsService.Format(textKey),
            Command = pageKey == null ? null : new Command(async () => await navigationService.NavigationPages.NavigateToAsync(pageKey))
        };
    }
}
