/*
 * Runs a promo code page by keeping the page model's flags in step with the entered code, the
 * configuration and the login state, asking the promo code service to check the code, and then
 * letting the user open a product or redeem a free code. CheckVisibility is the central refresh:
 * it runs on construction, on each text change, after each validation and whenever the user state
 * stream emits. A validation fills the model's details, products and message. ResetPageState
 * clears them when the code gets shorter, and after a free code is used.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Models.PageParameters;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Data;
using VellaTix.Sdk.XF.Models;
using VellaTix.Sdk.XF.Pages;
using VellaTix.Sdk.XF.Services;
using Belberel.Social.Abstractions.Services;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Controllers
{
    public class PromoCodeController : BaseController<PromoCodePageModel>, IRemoveCastFromNavigation
    {
        private readonly IConfigurationContainer<TalladexSdkConfiguration> configurationContainer;
        private readonly INavigationService navigationService;
        private readonly IPromoCodesService promoCodesService;
        private readonly IUserManager userManager;
        private readonly IAccountViewsService accountViewsService;
        private readonly IKeyboardService keyboardService;
        private readonly IDisposable userStateSubscription;
        /// <summary>
        /// Code length seen by the last CheckVisibility, or null before the first run or when the
        /// code is null. A smaller length means characters were deleted, so earlier results no
        /// longer match the code.
        /// </summary>
        private int? savedPromoCodeLength;
        /// <summary>
        /// Set by each validation and cleared just before a redemption, so one validation allows at
        /// most one redemption call.
        /// </summary>
        private bool canUseFreePromoCode;
        private bool disposed;

        public PromoCodeController(IConfigurationContainer<TalladexSdkConfiguration> configurationContainer,
                                   INavigationService navigationService,
                                   IPromoCodesService promoCodesService,
                                   IUserManager userManager,
                                   IAccountViewsService accountViewsService,
                                   IKeyboardService keyboardService)
        {
            this.configurationContainer = configurationContainer;
            this.navigationService = navigationService;
            this.promoCodesService = promoCodesService;
            this.userManager = userManager;
            this.accountViewsService = accountViewsService;
            this.keyboardService = keyboardService;

            // Kept in a field so Dispose can end it; each user state change refreshes the login
            // flag through CheckVisibility.
            userStateSubscription = this.userManager.WhenUserStateChanged.Subscribe(OnUserStateChanged);

            SetCommands();
            // Must follow SetCommands so that ValidatePromoCodeCommand exists when
            // CanExecuteChanged is raised.
            CheckVisibility();
        }

        public ICommand LoginCommand { get; private set; }

        public ICommand PromoCodeTextChanged { get; private set; }

        public ICommand ValidatePromoCodeCommand { get; private set; }

        public ICommand GoToProductDetailsPage { get; private set; }

        public ICommand UseFreePromoCode { get; private set; }

        public ICommand DoneCommand { get; private set; }

        protected override void SetCommands()
        {
            base.SetCommands();

            PromoCodeTextChanged = new Command(CheckVisibility);

            LoginCommand = new Command(async () => await accountViewsService.OpenLoginViewAsync());

            ValidatePromoCodeCommand = new Command(
                async () =>
                {
                    // Rechecked here: the button follows CanExecute only after CheckVisibility
                    // raises CanExecuteChanged.
                    if (Model.IsVerifyCodeButtonEnabled)
                    {
                        await FetchPromoCodeDetailsInfoAsync();
                        CheckVisibility();
                    }
                },
                () => Model.IsVerifyCodeButtonEnabled);

            // Passes the validated PromoCodeInfo along, so the product page gets the details
            // fetched here; a null product does nothing.
            GoToProductDetailsPage = new Command<ProductResult>(
                async product =>
                {
                    if (product != null)
                    {
                        await navigationService.NavigationPages.NavigateToAsync(
                            "Product",
                            new ProductPageParameters("Product")
                            {
                                ProductCodename = product.Codename,
                                PromoCodeInfo = Model.PromoCodeInfo
                            });
                    }
                });

            // Redeems only the first listed product. The page is reset and the code cleared
            // afterwards, even when there was no product to redeem.
            UseFreePromoCode = new Command(async () =>
            {
                if (!canUseFreePromoCode)
                {
                    return;
                }

                var product = Model.Products?.FirstOrDefault();

                if (product != null)
                {
                    // Cleared before the await, so a second tap during the call returns at the
                    // guard above.
                    canUseFreePromoCode = false;

                    await promoCodesService.UseFreePromoCodeAsync(
                        Model.PromoCodeInfo.PromoCode,
                        product.Codename,
                        product.Name,
                        null);
                }

                ResetPageState(true);
            });

            DoneCommand = new Command(() => keyboardService.HideKeyboard());
        }

        private async Task FetchPromoCodeDetailsInfoAsync()
        {
            IsLoadingIndicatorVisible = true;
            // Arms free-code redemption before the result is known; UseFreePromoCode still needs a
            // product in the list.
            canUseFreePromoCode = true;

            var promoCodeResult = await promoCodesService.GetPromoCodeDetailsAsync(Model.PromoCodeInfo.PromoCode);

            // A null result leaves the earlier details, products and message as they were; only
            // the loading indicator toggles.
            if (promoCodeResult != null)
            {
                Model.PromoCodeInfo.PromoCodeDetails = promoCodeResult.PromoCodeDetails;

                Model.Products = promoCodeResult.Products;

                Model.PromoCodeValidationMessage = promoCodesService.GetPromoCodeValidationMessage(promoCodeResult);

                // Shown only when products exist and the result succeeded. For example, two
                // products with a failed result keep the list hidden and leave ProductType
                // unchanged.
                Model.IsProductsListVisible = Model.Products?.Any() == true && promoCodeResult.Result.Success;

                if (Model.IsProductsListVisible)
                {
                    // A visible list implies a non-empty Products list, so First has an element
                    // here.
                    Model.ProductType = Model.Products!.First().Type;
                }
            }

            IsLoadingIndicatorVisible = false;
        }

        private void CheckVisibility()
        {
            Model.ArePromoCodesEnabled = configurationContainer.Configuration.ArePromoCodesEnabled;
            Model.IsVerifyCodeButtonEnabled = !string.IsNullOrWhiteSpace(Model.PromoCodeInfo.PromoCode);
            (ValidatePromoCodeCommand as Command)?.ChangeCanExecute();

            // Lifted comparison: saved 6 and current 5 resets the page, while a null on either
            // side (first run, or no code) gives false and skips the reset.
            if (savedPromoCodeLength > Model.PromoCodeInfo.PromoCode?.Length)
            {
                ResetPageState();
            }

            savedPromoCodeLength = Model.PromoCodeInfo.PromoCode?.Length;
            Model.IsUserLoggedIn = userManager.IsLoggedIn;
        }

        private void OnUserStateChanged(UserInfo userInfo) => CheckVisibility();

        private void ResetPageState(bool shouldClearPromoCode = false)
        {
            // Keeps the typed code unless clearing is requested, so deleting characters keeps what
            // remains.
            Model.PromoCodeInfo.PromoCode = shouldClearPromoCode ? string.Empty : Model.PromoCodeInfo.PromoCode;
            Model.PromoCodeInfo.PromoCodeDetails = new PromoCodeDetails();
            Model.Products = new List<ProductResult>();
            Model.PromoCodeValidationMessage = string.Empty;
            // Content is the type used when no validated product list sets one.
            Model.ProductType = ProductType.Content;
        }

        protected override void Dispose(bool disposing)
        {
            // Repeated Dispose calls return here, so the subscription and the base are disposed
            // only once.
            if (disposed)
            {
                return;
            }

            disposed = true;

            if (disposing)
            {
                // Only on explicit disposal; after this, user state changes no longer reach
                // CheckVisibility.
                userStateSubscription?.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
