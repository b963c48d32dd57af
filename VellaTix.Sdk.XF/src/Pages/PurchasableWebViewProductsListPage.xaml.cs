/*
 * Hosts a web-based purchase screen for the given products. The constructor hands the products to
 * a resolved controller, builds the XAML, configures the web view from the controller's model,
 * then binds to the controller. Each reload request from the controller refreshes the cookies and
 * reloads the page; those subscriptions live until disposal.
 */
using System;
using System.Collections.Generic;
using System.Reactive.Linq;
using VellaTix.Sdk.Abstractions.Models.ProductPurchase;
using VellaTix.Sdk.Abstractions.Models.ProductPurchase.WebView;
using VellaTix.Sdk.XF.Controllers;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PurchasableWebViewProductsListPage : BaseContentPage
    {
        private readonly PurchasableWebViewProductsListController controller;

        private readonly IList<IDisposable> subscriptions = new List<IDisposable>();
        private bool disposed;

        public PurchasableWebViewProductsListPage(IEnumerable<IProductPurchaseModel> purchasableProducts)
        {
            controller = GetDependency<PurchasableWebViewProductsListController>();
            controller.SetParameter(purchasableProducts);

            InitializeComponent();

            // Must follow InitializeComponent, which creates the WebView element that this method
            // configures.
            InitWebView(controller.Model);

            BindingContext = controller;

            AnalyticsPageName = "Buy product screen";
            
            On<iOS>().SetUseSafeArea(false);
        }

        private void InitWebView(PurchasableWebViewProductsModel webViewProductsModel)
        {
            WebView.BaseUrl = webViewProductsModel.BaseUrl;
            WebView.AddNewEventHandler("onPaymentConfirmed", webViewProductsModel.PaymentConfirmedEventHandler);
            WebView.AddCookie("USER_TOKEN", webViewProductsModel.Token);
            // bool.TrueString is "True", so ToLower sends the value "true".
            WebView.AddCookie("ARE_REQUIRED_COOKIES_ACCEPTED", bool.TrueString.ToLower());
            // The subscription is stored so Dispose can end it. Each emission sets both cookies
            // again, using the token from the emitted model, before the reload.
            subscriptions.Add(controller.WhenRequestReload.Subscribe(buyWebViewModel =>
            {
                WebView.AddCookie("USER_TOKEN", buyWebViewModel.Token);
                WebView.AddCookie("ARE_REQUIRED_COOKIES_ACCEPTED", bool.TrueString.ToLower());
                WebView.Reload();
            }));
        }

        protected override void Dispose(bool disposing)
        {
            // The flag makes repeat calls no-ops, so each subscription is disposed once.
            if (disposed)
                return;

            foreach (var disposable in subscriptions)
            {
                disposable.Dispose();
            }
            
            disposed = true;

            base.Dispose(disposing);
        }
    }
}
