/*
 * Drives the final account-deletion screen. On appearing, it fetches the user's products and
 * builds a description listing their names. It adds a note when any product was paid through
 * Google or Apple in-app payment, and sets the confirm button text. The delete command asks the
 * user manager to remove the account and, only when that reports success, runs the logout
 * callback.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Input;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.XF.Models;
using VellaTix.Sdk.XF.Services;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Controllers
{
    public class DeleteAccountController : BaseController<DeleteAccountModel>, IAppearingAsync
    {
        private readonly IStringsService stringsService;
        private readonly IUserManager userManager;
        private readonly INavigationService navigationService;
        private readonly IUserTransactionsService userTransactionsService;
        private readonly ILogoutCallbackService logoutCallbackService;

        private ICommand deleteAccountCommand;

        public DeleteAccountController(IStringsService stringsService, IUserManager userManager, INavigationService navigationService, IUserTransactionsService userTransactionsService,
            ILogoutCallbackService logoutCallbackService)
        {
            this.logoutCallbackService = logoutCallbackService;
            this.stringsService = stringsService;
            this.userTransactionsService = userTransactionsService;
            this.userManager = userManager;
            this.navigationService = navigationService;

            SetCommands();
        }

        public ICommand DeleteAccountCommand
        {
            get => deleteAccountCommand;
            private set
            {
                if (Equals(deleteAccountCommand, value))
                    return;

                deleteAccountCommand = value;
                OnPropertyChanged(nameof(DeleteAccountCommand));
            }
        }

        protected override void SetCommands()
        {
            // Deletion is not guarded against a second tap while a call is still running. Once the
            // account is gone the app goes on as after a log-out.
            DeleteAccountCommand = new Command(async () =>
            {
                // A false result leaves the user on this screen with no further action taken here.
                if (await userManager.DeleteUserAccount())
                    await logoutCallbackService.OnLogoutAsync();
            });
        }

        public async Task OnAppearingAsync()
        {
            var stringBuilder = new StringBuilder();

            // Materialized once so the name list and the store check below don't enumerate the
            // result twice. A failed fetch (null) counts as no products.
            var userProducts = (await userTransactionsService.GetUserProductsAsync())?.ToList() ?? new List<UserProductResult>();
            // Only non-blank names are listed, but every product, named or not, still takes part
            // in the in-app check below. For example, products named "Gold" and " " give the list
            // ["Gold"].
            var products = userProducts.Select(x => x.ProductName).Where(x => !string.IsNullOrWhiteSpace(x)).ToList();

            AddProductsInfo(stringBuilder, products);

            // The payment service names are matched exactly and case-sensitively. The in-app note
            // follows the product list, or makes up the whole description when no names were
            // listed.
            if (userProducts.Any(x => x.PaymentMethodServiceName == "GoogleInAppPaymentService" || x.PaymentMethodServiceName == "AppleInAppPaymentService"))
                stringBuilder.Append(stringsService.Format("sdk.deleteUserAccountInfoInApp"));

            Model.DeleteAccountDescription = stringBuilder.ToString();
            Model.DeleteButtonText = stringsService.Format("sdk.deleteUserAccountConfirm");
        }

        /// <summary>
        /// Appends nothing for an empty list. Otherwise it appends the header, a blank line, one
        /// bullet line per product and a closing newline, so ["A", "B"] yields the header followed
        /// by "\n\n• A\n• B\n\n".
        /// </summary>
        private void AddProductsInfo(StringBuilder stringBuilder, List<string> products)
        {
            if (!products.Any())
                return;

            stringBuilder.Append(stringsService.Format("sdk.deleteUserAccountProducts"));
            stringBuilder.Append("\n\n");

            foreach (var product in products)
                stringBuilder.Append($"{"\u2022"} {product}\n");

            stringBuilder.Append("\n");
        }
    }
}
