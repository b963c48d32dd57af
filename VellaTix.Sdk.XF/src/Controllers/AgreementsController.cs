/*
 * Loads the agreements list once per page: the full list when opened from settings, the pending
 * ones after login. The positive button stays enabled only while every required agreement is
 * given, and each tap toggles an agreement and checks that rule again. The positive command sends
 * the whole list and closes the page only if the send succeeds; the negative command closes
 * without sending. Closing goes back when opened from settings and closes the modal otherwise, so
 * SetParameter must run before the page appears.
 */
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.XF.Models;
using VellaTix.Sdk.XF.Services;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Controllers
{
    /// <summary>
    /// The user's agreements: after login the ones the profile still has to give (opened as a
    /// modal by the start pages), from settings all of them. Accepting is possible once every
    /// required agreement is given; it sends them and closes the page.
    /// </summary>
    public class AgreementsController : BaseController<AgreementsPageModel>, IAppearingAsync
    {
        private readonly IUserAgreementService userAgreementService;
        private readonly INavigationService navigationService;

        public AgreementsController(IUserAgreementService userAgreementService, INavigationService navigationService)
        {
            this.userAgreementService = userAgreementService;
            this.navigationService = navigationService;

            // Commands are created in the constructor, so bindings find them as soon as the
            // controller exists.
            SetCommands();
        }


        public ICommand CloseAlertPositiveCommand { get; private set; }

        public ICommand CloseAlertNegativeCommand { get; private set; }

        public void SetParameter(bool navigatedFromSettings)
        {
            Model.NavigatedFromSettings = navigatedFromSettings;
            // The negative button is shown only when the page was opened from settings.
            Model.IsNegativeButtonVisible = navigatedFromSettings;
        }

        public async Task OnAppearingAsync()
        {
            // Once content is loaded it is not loaded again when the page reappears.
            if (Model.IsContentVisible)
            {
                return;
            }

            IsLoadingIndicatorVisible = true;
            // The finally block hides the indicator even if loading throws; the content then stays
            // hidden, so the next appearing tries again.
            try
            {
                var agreements = Model.NavigatedFromSettings
                    ? await userAgreementService.GetAllUserAgreementsAsync()
                    : await userAgreementService.GetUserAgreementsAfterLoginAsync();

                Model.AgreementsList = new ThreadSafeObservableCollection<AgreementModel>(agreements);
                Model.IsContentVisible = true;
                UpdatePositiveButtonState();
                Model.OnDataLoadCompleteAction?.Invoke();
            }
            finally
            {
                IsLoadingIndicatorVisible = false;
            }
        }

        /// <summary>
        /// A tap on a row (AgreementItemTapCommand) switches its agreement.
        /// </summary>
        public void AgreementItemTapAction(AgreementModel agreement)
        {
            if (agreement == null)
            {
                return;
            }

            agreement.AgreementValue = !agreement.AgreementValue;
            UpdatePositiveButtonState();
        }

        protected override void SetCommands()
        {
            base.SetCommands();

            CloseAlertPositiveCommand = new Command(async () =>
            {
                // The rule is checked again right before sending, from the current values of the
                // list.
                UpdatePositiveButtonState();
                if (!Model.IsPositiveButtonEnabled)
                {
                    return;
                }

                IsLoadingIndicatorVisible = true;
                var sent = await userAgreementService.SendUserAgreementsAsync(Model.AgreementsList.ToList());
                IsLoadingIndicatorVisible = false;
                // A failed send leaves the page open with the user's choices intact.
                if (sent)
                {
                    await ClosePageAsync();
                }
            });
            CloseAlertNegativeCommand = new Command(async () => await ClosePageAsync());
        }

        private void UpdatePositiveButtonState()
        {
            // A null list disables the button, and a list with no required agreements enables it,
            // because All returns true for an empty sequence.
            Model.IsPositiveButtonEnabled = Model.AgreementsList?
                .Where(a => a.DefinitionRule == AgreementRule.Required)
                .All(a => a.AgreementValue) ?? false;
        }

        private Task ClosePageAsync() =>
            Model.NavigatedFromSettings
                ? navigationService.GoBackAsync()
                : navigationService.NavigationModals.CloseModalAsync();
    }
}
