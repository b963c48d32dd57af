/*
 * Prepares a model that drives a payment web page and keeps it in sync with the signed-in user.
 * SetParameter fills the model from the products, settings, token, device platform and last known
 * location, then builds the page URL from those model values, so it must run before the page
 * loads. A change of access token updates the model and pushes it out through WhenRequestReload so
 * the page can be reloaded. A "LogIn" message checks whether the user now owns the content and, if
 * so, navigates back. Dispose removes both subscriptions.
 */
using VellaTix.Sdk.Abstractions.Infrastructure;
using VellaTix.Sdk.Abstractions.Models.ProductPurchase.WebView;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Data;
using VellaTix.Sdk.Portable.Extensions;
using VellaTix.Sdk.XF.Services;
using Belberel.Social.Abstractions.Infrastructure;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Controllers
{
    public class PurchasableWebViewProductsListController : BaseController<PurchasableWebViewProductsModel>, IBuyController
    {

        /// <summary>
        /// Emits the same model instance again each time the token changes.
        /// </summary>
        private readonly ISubject<PurchasableWebViewProductsModel> requestReloadSubject = new Subject<PurchasableWebViewProductsModel>();
        private readonly IList<IDisposable> subscriptions = new List<IDisposable>();
        private readonly IAppDataContainer<CalleLinAppData> appDataContainer;
        private readonly IDevicePlatform devicePlatform;
        private readonly ISettingsManager settingsManager;
        private readonly ITokenManager tokenManager;
        private readonly IUserManager userManager;
        private readonly INavigationService navigationService;
        private readonly IUserTransactionsService userTransactionsService;

        /// <summary>
        /// Set from the first product only; whether it is empty decides which ownership check
        /// HandleUserLogIn runs.
        /// </summary>
        private string assetCodename;
        private bool disposed;

        public IObservable<PurchasableWebViewProductsModel> WhenRequestReload => requestReloadSubject.AsObservable();

        public void SetParameter(IEnumerable<Abstractions.Models.ProductPurchase.IProductPurchaseModel> purchasableProducts)
        {
            // The portal URL comes from settings, and its path is replaced with "mobile-payment"
            // whatever path the setting carries.
            var paymentPortalBaseUrl = settingsManager.GetSetting("Video.Urls.PortalUrl") as string;
            var builder = new UriBuilder(paymentPortalBaseUrl)
            {
                Path = "mobile-payment"
            };

            // GetWebViewUrl reads PurchasableProducts, PlatformCodename, BaseUrl and Location from
            // the model, so those must be assigned before Url.
            Model.PurchasableProducts = purchasableProducts;
            assetCodename = Model.PurchasableProducts?.FirstOrDefault()?.AssetCodename;
            Model.PlatformCodename = devicePlatform.PlatformCodename;
            Model.Token = tokenManager.Token;
            // A null, empty or whitespace-only token counts as logged out, which shows the login
            // button.
            Model.IsLoginButtonVisible = String.IsNullOrWhiteSpace(Model.Token);
            Model.BaseUrl = builder.ToString();
            Model.Location = appDataContainer.Data.LastKnownLocation;
            Model.Url = GetWebViewUrl();
            Model.PaymentConfirmedEventHandler = new PaymentConfirmedEventHandler(userManager);
        }

        public PurchasableWebViewProductsListController(
            IAppDataContainer<CalleLinAppData> appDataContainer,
            IDevicePlatform devicePlatform,
            INavigationService navigationService,
            ISettingsManager settingsManager,
            ITokenManager tokenManager,
            IUserTransactionsService userTransactionsService,
            IUserManager userManager
            )
        {
            this.appDataContainer = appDataContainer;
            this.devicePlatform = devicePlatform;
            this.navigationService = navigationService;
            this.settingsManager = settingsManager;
            this.tokenManager = tokenManager;
            this.userTransactionsService = userTransactionsService;
            this.userManager = userManager;

            // Kept in the list so Dispose can end the subscription.
            subscriptions.Add(this.userManager.WhenUserStateChanged.Subscribe(OnUserStateChanged));
            // Registered with this controller as subscriber; Dispose must unsubscribe with the
            // same sender type and message name.
            MessagingCenter.Subscribe<IAuthHandler>(this, "LogIn", async _ => await HandleUserLogIn());
        }

        private void OnUserStateChanged(UserInfo userInfo)
        {
            // Only a real token change triggers a reload; user state changes that keep the same
            // token leave the page alone.
            if (tokenManager.Token != Model.Token)
            {
                Model.Token = tokenManager.Token;
                Model.IsLoginButtonVisible = String.IsNullOrWhiteSpace(Model.Token);
                requestReloadSubject.OnNext(Model);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The flag makes the teardown run once even if Dispose is called again, while
            // base.Dispose still runs on every call.
            if (!disposed)
            {
                disposed = true;

                if (disposing)
                {
                    MessagingCenter.Unsubscribe<IAuthHandler>(this, "LogIn");

                    foreach (var disposable in subscriptions)
                    {
                        disposable.Dispose();
                        requestReloadSubject.OnCompleted();
                    }
                }
            }

            base.Dispose(disposing);
        }

        private async Task HandleUserLogIn()
        {
            // If the user is still not logged in, the page stays open.
            if (userManager.IsLoggedIn)
            {
                if (!string.IsNullOrEmpty(assetCodename))
                {
                    var checkRightsResponse = await userTransactionsService.CheckContentRightsAsync(assetCodename);
                    // Goes back only when the user may play and can no longer buy; a null response
                    // or remaining purchase option keeps the page.
                    if (checkRightsResponse != null && checkRightsResponse.CanPlay && !checkRightsResponse.CanBuy)
                    {
                        await navigationService.GoBackAsync();
                    }
                }
                else if (Model.PurchasableProducts?.Count() == 1)
                {
                    // Without an asset codename, ownership is checked only for a single-product
                    // list; with two or more products, or a null list, the page stays.
                    var product = Model.PurchasableProducts.FirstOrDefault();
                    // A null product list in the profile counts as not owned, because of the ??
                    // false.
                    if (userManager.UserProfile.Products?.Any(up => up.ProductCodename == product.ProductCodename) ?? false)
                    {
                        await navigationService.GoBackAsync();
                    }
                }
            }
        }

        private string GetWebViewUrl()
        {
            // If the first product is not a web view product, the base URL is returned with no
            // query parameters.
            var builder = new UriBuilder(Model.BaseUrl);
            var product = Model.PurchasableProducts?.FirstOrDefault() as IWebViewProductPurchaseModel;
            if (product != null)
            {
                var parameters = new List<(string Key, string Value)>
                {
                    ("webView", string.Empty),
                    ("PlatformCodename", Model.PlatformCodename),
                    ("PromoCode", product.PromoCodeInfo?.PromoCode),
                };

                if (Model.Location != null)
                {
                    // Forces "." as decimal separator, so a latitude of 52.5 is written "52.5"
                    // even on a device whose culture uses a comma.
                    var provider = new System.Globalization.NumberFormatInfo
                    {
                        NumberDecimalSeparator = "."
                    };
                    parameters.Add(("Latitude", Model.Location.Latitude.ToString(provider)));
                    parameters.Add(("Longitude", Model.Location.Longitude.ToString(provider)));
                }

                // Codenames come from every product, not only the first; two products add two
                // "ProductCodenames[]" entries with the same key.
                var productCodenames = Model.PurchasableProducts.Select(x => x.ProductCodename);
                foreach (var codename in productCodenames)
                {
                    parameters.Add(("ProductCodenames[]", codename));
                }

                // AssetId is sent only when it is not null, empty or whitespace.
                if (!String.IsNullOrWhiteSpace(product.AssetId))
                {
                    parameters.Add(("AssetId", product.AssetId));
                }

                // ToLookup groups values under each key, so the repeated "ProductCodenames[]"
                // entries are passed together rather than overwriting each other.
                builder.SetQueryParams(parameters.ToLookup(p => p.Key, p => p.Value));
            }

            return builder.Uri.ToString();
        }

        /// <summary>
        /// Holds the user manager so a confirmed payment can refresh the profile, whose product
        /// list HandleUserLogIn later checks.
        /// </summary>
        public class PaymentConfirmedEventHandler : WebViewEventHandler
        {
            private readonly IUserManager userManager;

            public PaymentConfirmedEventHandler(IUserManager userManager)
            {
                this.userManager = userManager;
            }

            /// <summary>
            /// async void, so an exception from the profile refresh is not returned to the caller.
            /// "PaymentConfirmed" is sent after the profile reload has been attempted, even when it fails.
            /// </summary>
            public override async void HandleEvent()
            {
                try
                {
                    await this.userManager.GetUserProfileAsync();
                }
                catch (Exception)
                {
                    // The payment is already confirmed; a failed profile refresh must not stop the message.
                }
                // Sent with the handler as sender; listeners must subscribe with this handler type
                // and the "PaymentConfirmed" name.
                MessagingCenter.Send(this, "PaymentConfirmed");
            }
        }
    }
}
