/*
 * Drives a screen that collects an optional member ID and member number and then completes
 * authentication with them. Navigation hands in a string dictionary through SetParameter.
 * AuthCommand copies both model values into that dictionary under fixed keys and passes it to the
 * user manager. On success it either resets navigation or closes the modal, depending on
 * configuration, then clears the model and broadcasts a "LogIn" message; on failure it only
 * records an analytics event. SetParameter must have supplied a dictionary before AuthCommand
 * runs, because AuthAsync writes into it by index.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using Alrito.Play.XF.Models;
using Dordenor.Sdk.Abstractions.AppStart;
using VellaTix.Sdk.XF.Controllers;
using VellaTix.Sdk.XF.Services;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Data;
using Belberel.Social.Abstractions.Infrastructure;
using Xamarin.Forms;

namespace Alrito.Play.XF.Controllers
{
    public class AuthAdditionalInfoController : BaseController<AuthAdditionalInfoModel>, IAuthHandler, INavigationParameter
    {
        /// <summary>
        /// Keys under which the entered member values are stored in the dictionary sent to
        /// authentication.
        /// </summary>
        private const string UserMemberId = "User_MemberId";
        private const string UserMemberNumber = "User_MemberNumber";
        private readonly IAnalyticsService analyticsService;
        private readonly IConfigurationContainer<TalladexSdkConfiguration> configurationContainer;
        private readonly INavigationService navigationService;
        private readonly IStartActions startActions;
        private readonly IUserManager userManager;
        /// <summary>
        /// Set only by SetParameter and written into by AuthAsync; it stays null if the parameter
        /// was not an IDictionary&lt;string, string&gt;.
        /// </summary>
        private IDictionary<string, string> additionalData;
        /// <summary>
        /// The member option starts selected, and IsMemberCommand and NotMemberCommand keep the two
        /// flags opposite to each other.
        /// </summary>
        private bool isMemberChecked = true;
        private bool notMemberChecked = false;
        private ICommand closeAlertNegativeCommand;
        private ICommand authCommand;
        private ICommand isMemberCommand;
        private ICommand notMemberCommand;

        public AuthAdditionalInfoController(
            IAnalyticsService analyticsService,
            IConfigurationContainer<TalladexSdkConfiguration> configurationContainer,
            INavigationService navigationService,
            IStartActions startActions,
            IUserManager userManager)
        {
            this.analyticsService = analyticsService;
            this.configurationContainer = configurationContainer;
            this.navigationService = navigationService;
            this.startActions = startActions;
            this.userManager = userManager;
            // Commands are built once here, and their private setters raise change notifications
            // so bound views receive them.
            SetCommands();
        }

        #region Public Properties

        public bool IsMemberChecked
        {
            get => isMemberChecked;
            private set
            {
                // Returning early on an unchanged value means a repeated tap raises no redundant
                // PropertyChanged.
                if (isMemberChecked == value) return;
                isMemberChecked = value;
                OnPropertyChanged();
            }
        }

        public bool NotMemberChecked
        {
            get => notMemberChecked;
            private set
            {
                if (notMemberChecked == value) return;
                notMemberChecked = value;
                OnPropertyChanged();
            }
        }

        #endregion

        #region Commands

        public ICommand CloseAlertNegativeCommand
        {
            get => closeAlertNegativeCommand;
            private set
            {
                if (Equals(closeAlertNegativeCommand, value)) return;
                closeAlertNegativeCommand = value;
                OnPropertyChanged();
            }
        }

        public ICommand AuthCommand
        {
            get => authCommand;
            private set
            {
                if (Equals(authCommand, value)) return;
                authCommand = value;
                OnPropertyChanged();
            }
        }

        public ICommand IsMemberCommand
        {
            get => isMemberCommand;
            private set
            {
                if (Equals(isMemberCommand, value)) return;
                isMemberCommand = value;
                OnPropertyChanged();
            }
        }

        public ICommand NotMemberCommand
        {
            get => notMemberCommand;
            private set
            {
                if (Equals(notMemberCommand, value)) return;
                notMemberCommand = value;
                OnPropertyChanged();
            }
        }

        #endregion

        #region INavigationParameter

        public void SetParameter(object parameter)
        {
            // The `as` cast turns null or any other parameter type into a null dictionary rather
            // than throwing.
            additionalData = parameter as IDictionary<string, string>;
        }

        #endregion

        protected override void SetCommands()
        {
            base.SetCommands();

            // Dismisses the modal without authenticating or touching the dictionary.
            CloseAlertNegativeCommand = new Command(async () => { await navigationService.NavigationModals.CloseModalAsync(); });
            AuthCommand = new Command(async () =>
            {
                // The click is logged before authentication starts, so it is recorded whether or
                // not authentication succeeds.
                analyticsService.SendEvent("Button", "Click", "Register");
                await AuthAsync();
            });
            IsMemberCommand = new Command(() =>
            {
                NotMemberChecked = false;
                IsMemberChecked = true;
            });
            NotMemberCommand = new Command(() =>
            {
                NotMemberChecked = true;
                IsMemberChecked = false;
                // Choosing "not a member" blanks both fields, so AuthAsync then sends empty
                // strings for both keys instead of earlier typed values.
                Model.MemberID = string.Empty;
                Model.MemberNumber = string.Empty;
            });
        }

        private async Task AuthAsync()
        {
            IsLoadingIndicatorVisible = true;
            // Null or empty input becomes string.Empty, so both keys always hold a non-null value;
            // assigning through the indexer also overwrites keys that are already present, where
            // Add would throw.
            additionalData[UserMemberId] = string.IsNullOrEmpty(Model.MemberID) ? string.Empty : Model.MemberID;
            additionalData[UserMemberNumber] = string.IsNullOrEmpty(Model.MemberNumber) ? string.Empty : Model.MemberNumber;
            // The first two arguments are empty strings, so from this screen only the dictionary
            // carries the entered data; a false result takes the analytics branch below.
            var result = await userManager.AuthenticateAsync(string.Empty, string.Empty, additionalData, false);
            if (result)
            {
                // With the landing page enabled, start actions rebuild navigation; otherwise only
                // the modal on top is closed.
                if (configurationContainer.Configuration.IsLandingPageEnabled)
                    await startActions.ResetNavigationAsync();
                else
                    await navigationService.NavigationModals.CloseModalAsync();
                
                // The fields are cleared after navigation so the screen starts blank if it is
                // shown again; the message is then sent with this controller as the IAuthHandler
                // sender.
                Model.MemberID = null;
                Model.MemberNumber = null;
                MessagingCenter.Send<IAuthHandler>(this, "LogIn");
            }
            else
            {
                analyticsService.SendEvent("Error", "Appeared", "Register");
            }

            // Reached after both the success and the failure branch, so the indicator is hidden
            // either way.
            IsLoadingIndicatorVisible = false;
        }
    }
}
