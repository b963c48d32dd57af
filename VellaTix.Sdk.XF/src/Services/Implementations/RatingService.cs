/*
 * Decides whether to prompt the user to rate the app, then shows a three-choice alert whose
 * handlers report the user's answer. ShowRatingDialog either shows the alert at once or first runs
 * ShouldShowRating. That check looks at configuration, login state and the profile flag, then at
 * how many days have passed since first launch and since the last device error, both stored by the
 * rating database provider. ShowDialog builds the Like, Dislike and Remind-later handlers before
 * the alert opens. Each handler sends the decision to the rating API. Like and Dislike also send a
 * contact message, and Like then asks for a store review.
 */
using System;
using System.Threading.Tasks;
using Dordenor.Modules.Mobile;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Infrastructure;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Data;
using VellaTix.Sdk.Portable.Services;
using Plugin.StoreReview;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Services.Implementations
{
    public class RatingService : IRatingService
    {
        /// <summary>
        /// The database provider is optional; without it isServiceWorking is false, so the
        /// non-forced path never shows the dialog, while a forced call still does.
        /// </summary>
        public RatingService(
            IUserManager userManager,
            IAlertService alertService,
            IStringsService stringsService,
            IRatingApiService ratingApiService,
            IContactFormApiService contactFormApiService,
            IToastService toastService,
            IConfigurationContainer<TalladexSdkConfiguration> configurationContainer,
            AppSettings appSettings,
            IPlayerManagerService playerService,
            IServerTime serverTime,
            IDevicesService devicesService,
            IAppRatingDatabaseProvider appRatingDatabaseProvider = null)
        {
            this.appRatingDatabaseProvider = appRatingDatabaseProvider;
            this.userManager = userManager;
            this.alertService = alertService;
            this.stringsService = stringsService;
            this.ratingApiService = ratingApiService;
            this.contactFormApiService = contactFormApiService;
            this.toastService = toastService;
            this.configurationContainer = configurationContainer;
            this.appSettings = appSettings;
            this.playerService = playerService;
            this.serverTime = serverTime;
            this.devicesService = devicesService;
            isServiceWorking = this.appRatingDatabaseProvider != null;
        }

        public async Task ShowRatingDialog(bool force)
        {
            // Forcing skips every check, including login, yet LikeAction and DislikeAction read
            // UserProfile.Email while the dialog is built, so a forced call expects a loaded
            // profile.
            if (force)
            {
                await ShowDialog();
                return;
            }

            if (ShouldShowRating())
            {
                await ShowDialog();
            }
        }

        private bool ShouldShowRating()
        {
            if (!isServiceWorking ||
                !configurationContainer.Configuration.IsRateThisAppEnabled ||
                !userManager.IsLoggedIn)
            {
                return false;
            }

            // Comparing with true makes a null profile, or a null ShowRateThisApp, count as not
            // allowed.
            if (userManager.UserProfile?.ShowRateThisApp != true || playerService.PlayerScopeIsLife)
            {
                return false;
            }

            var firstLaunchApplicationDate = appRatingDatabaseProvider.GetFirstLaunchApplicationDate();
            var lastErrorDate = appRatingDatabaseProvider.GetLastErrorDate();
            var minimumNumberOfDaysWithApplicationInstalled = configurationContainer.Configuration
                .MinimumNumberOfDaysWithApplicationInstalled;
            var minimumNumberOfDaysSinceLastDeviceError =
                configurationContainer.Configuration.MinimumNumberOfDaysSinceLastDeviceError;

            // Server time is turned into local time before subtracting the stored first-launch
            // date; for example, a first launch 10.5 days ago against a minimum of 7 gives 10.5 >=
            // 7, which passes.
            var isMinimumApplicationInstallationDaysCondition =
                (serverTime.Now.LocalDateTime - firstLaunchApplicationDate).TotalDays >=
                minimumNumberOfDaysWithApplicationInstalled;

            // Both day conditions must hold, so an error 2 days ago blocks the prompt when the
            // minimum is 3, however long the app has been installed.
            var isMinimumNumberOfDaysSinceLastDeviceErrorCondition =
                (serverTime.Now.LocalDateTime - lastErrorDate).TotalDays >=
                minimumNumberOfDaysSinceLastDeviceError;

            return isMinimumApplicationInstallationDaysCondition && isMinimumNumberOfDaysSinceLastDeviceErrorCondition;
        }

        private async Task ShowDialog()
        {
            // The three handlers are created here, before the alert appears, so the email and
            // device details they capture are read at display time, not when the user taps.
            await alertService.DisplayRatingAlertAsync(stringsService.Format("sdk.rateAppQuestion"),
                stringsService.Format("sdk.rateAppLike"), stringsService.Format("sdk.rateAppDontLike"),
                stringsService.Format("sdk.rateAppRemindMeLater"), LikeAction(), DislikeAction(),
                RemindLaterAction());
        }

        /// <summary>
        /// Cancelling the feedback editor sends nothing at all, not even the Dislike decision.
        /// Otherwise the decision goes first, then the typed text as a contact message, then a
        /// confirmation toast.
        /// </summary>
        private Action DislikeAction()
        {
            var appVersion = GetAppInformation();
            var userEmail = userManager.UserProfile.Email;

            return async () =>
            {
                var result = await alertService.DisplayTextEditorAsync(
                    stringsService.Format("sdk.rateAppWhatCanWeDo"), stringsService.Format("sdk.rateAppSend"),
                    stringsService.Format("sdk.cancel"));

                if (!result.IsOk)
                {
                    return;
                }

                await SendDecisionAsync(UserRateThisAppState.Dislike).ConfigureAwait(false);
                await SendContactMessageAsync(userEmail, result.InputValue, appVersion, UserRateThisAppState.Dislike)
                    .ConfigureAwait(false);
                toastService.ShowToast(stringsService.Format("sdk.rateAppSent"));
            };
        }

        /// <summary>
        /// Builds one line such as "Platform: Android; Version: 13; Manufacturer: X; Idiom: Phone;
        /// Model: Y; AppVersion: 1.2", which is sent as the message's DeviceInfo.
        /// </summary>
        private string GetAppInformation()
        {
            var deviceIdiom = DeviceInfo.Idiom.ToString();
            var deviceModel = DeviceInfo.Model;
            var deviceVersion = DeviceInfo.VersionString;
            var platform = DeviceInfo.Platform.ToString();
            var manufacturer = DeviceInfo.Manufacturer;
            var appVersion = appSettings.AppVersion;

            return "Platform: " + platform + "; " +
                   "Version: " + deviceVersion + "; " +
                   "Manufacturer: " + manufacturer + "; " +
                   "Idiom: " + deviceIdiom + "; " +
                   "Model: " + deviceModel + "; " +
                   "AppVersion: " + appVersion;
        }

        /// <summary>
        /// Used by all three handlers to store the user's choice on the server.
        /// </summary>
        private async Task SendDecisionAsync(UserRateThisAppState decision)
        {
            await ratingApiService.ChangeUserRateThisAppState(new ChangeUserRateThisAppStateArgs
                {
                    NewUserRateThisAppState = decision
                })
                .ConfigureAwait(false);
        }

        private Action LikeAction()
        {
            var appVersion = GetAppInformation();
            var userEmail = userManager.UserProfile.Email;

            return async () =>
            {
                await SendDecisionAsync(UserRateThisAppState.Like).ConfigureAwait(false);
                // A Like has no typed feedback, so the message content is a single space rather
                // than an empty string.
                await SendContactMessageAsync(userEmail, " ", appVersion, UserRateThisAppState.Like).ConfigureAwait(false);
                // Any Environment value other than exactly "prod" sets this to true; it is used
                // only as the argument to the iOS RequestReview call.
                var shouldUseInAppReview = appSettings.Environment != "prod";

                // The decision and the contact message have already been sent by this point, so
                // unsupported devices still record the Like.
                if (!CrossStoreReview.IsSupported)
                {
                    return;
                }

                // Only iOS and Android get a store step, and they get different ones: iOS requests
                // a review, while Android opens the store page for this package. Any other
                // platform does nothing here.
                switch (Device.RuntimePlatform)
                {
                    case Device.iOS:
                        await CrossStoreReview.Current.RequestReview(shouldUseInAppReview).ConfigureAwait(false);
                        break;
                    case Device.Android:
                        CrossStoreReview.Current.OpenStoreListing(AppInfo.PackageName);
                        break;
                }
            };
        }

        private async Task SendContactMessageAsync(string userEmail, string content, string appVersion,
            UserRateThisAppState rating)
        {
            // AdditionalInfo carries the numeric value of the rating enum as text, so the
            // receiving side must map that number back to Like or Dislike.
            await contactFormApiService.SendMessageAsync(new AddContactMessageArgs
            {
                Email = userEmail,
                Content = content,
                DeviceKey = devicesService.DeviceId,
                ContactMessageTypeCodename = MessageCodename,
                DeviceInfo = appVersion,
                AdditionalInfo = ((int) rating).ToString()
            }).ConfigureAwait(false);
        }

        /// <summary>
        /// Remind-later only records the decision; this class keeps no local state that delays the
        /// next prompt.
        /// </summary>
        private Action RemindLaterAction()
        {
            return async () =>
            {
                await SendDecisionAsync(UserRateThisAppState.RemindLater).ConfigureAwait(false);
            };
        }

        private readonly IAppRatingDatabaseProvider appRatingDatabaseProvider;
        private readonly IUserManager userManager;
        private readonly IAlertService alertService;
        private readonly IStringsService stringsService;
        private readonly IRatingApiService ratingApiService;
        private readonly IContactFormApiService contactFormApiService;
        private readonly IToastService toastService;
        private readonly IConfigurationContainer<TalladexSdkConfiguration> configurationContainer;
        private readonly AppSettings appSettings;
        private readonly IPlayerManagerService playerService;
        private readonly IDevicesService devicesService;
        private readonly bool isServiceWorking;
        private readonly IServerTime serverTime;

        /// <summary>
        /// Every contact message sent from this service uses this type codename.
        /// </summary>
        private const string MessageCodename = "rate-this-app";
    }
}
