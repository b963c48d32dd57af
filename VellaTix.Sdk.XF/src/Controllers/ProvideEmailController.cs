/*
 * Completes a sign-in that needs an e-mail address. SetParameter receives the earlier attempt's
 * extra data. ProvideEmailAsync adds the trimmed e-mail under "Email" and authenticates again with
 * an empty login and password. On success it closes the modal and sends "LogIn" as IAuthHandler.
 * The model flags keep the submit button off while a request runs and whenever the e-mail is
 * blank.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using Belberel.Social.Abstractions.Infrastructure;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.XF.Models;
using VellaTix.Sdk.XF.Services;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Controllers
{
    /// <summary>
    /// The sign-in was refused because the account has no e-mail address (10533): the page takes
    /// the sign-in's data (SetParameter) and sends it again with the typed e-mail; on success the
    /// modal closes and the listeners are told ("LogIn").
    /// </summary>
    public class ProvideEmailController : BaseController<ProvideEmailModel>, IAuthHandler, INavigationParameter
    {
        private const string EmailKey = "Email";
        private readonly INavigationService navigationService;
        private readonly IStringsService stringsService;
        private readonly IUserManager userManager;
        /// <summary>
        /// Starts empty, so submitting before any parameter arrives still has a dictionary to write
        /// into.
        /// </summary>
        private IDictionary<string, string> additionalData = new Dictionary<string, string>();

        public ProvideEmailController(INavigationService navigationService, IStringsService stringsService, IUserManager userManager)
        {
            this.navigationService = navigationService;
            this.stringsService = stringsService;
            this.userManager = userManager;
            Model.EmailConfirmationLabel = stringsService.Format("sdk.provideEmailInfo");
            SetCommands();
        }

        public ICommand ProvideEmailCommand { get; private set; }

        public ICommand TextChangedCommand { get; private set; }

        public ICommand CloseAlertNegativeCommand { get; private set; }

        public void SetParameter(object parameter)
        {
            // Anything other than a string dictionary is replaced by an empty one. A matching
            // dictionary is kept by reference, so the e-mail is written into the caller's
            // instance.
            additionalData = parameter as IDictionary<string, string> ?? new Dictionary<string, string>();
        }

        protected override void SetCommands()
        {
            base.SetCommands();

            ProvideEmailCommand = new Command(async () => await ProvideEmailAsync());
            // Submit stays disabled while the indicator shows, so a running request cannot be sent
            // twice.
            TextChangedCommand = new Command(() => Model.IsSubmitButtonEnabled = !Model.IsIndicatorVisible && !string.IsNullOrWhiteSpace(Model.Email));
            CloseAlertNegativeCommand = new Command(async () => await navigationService.NavigationModals.CloseModalAsync());
        }

        private async Task ProvideEmailAsync()
        {
            Model.IsIndicatorVisible = true;
            Model.IsSubmitButtonEnabled = false;
            // Trimmed before sending; a null e-mail stays null.
            additionalData[EmailKey] = Model.Email?.Trim();

            // Login and password are passed empty, so the request rests on additionalData.
            if (await userManager.AuthenticateAsync(string.Empty, string.Empty, additionalData, false))
            {
                await navigationService.NavigationModals.CloseModalAsync();
                MessagingCenter.Send<IAuthHandler>(this, "LogIn");
            }

            // Also runs after a failed attempt, re-enabling submit when an e-mail is still
            // present.
            Model.IsIndicatorVisible = false;
            Model.IsSubmitButtonEnabled = !string.IsNullOrWhiteSpace(Model.Email);
        }
    }
}
