/*
 * Shows a purchase web page: the model goes to the controller, and the controller's model then
 * sets the web view's base URL, payment-confirmed handler and token cookie. Controller reload
 * requests reset the cookie and reload the page; Dispose ends those subscriptions.
 */
using System;
using System.Collections.Generic;
using System.Reactive.Linq;
using Dordenor.Sdk.Abstractions.Data;
using VellaTix.Sdk.XF.Pages;
using VellaTix.Sdk.XF.Controllers;
using VellaTix.Sdk.Portable.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BuyProductAndroidPage : BaseContentPage
    {
        private readonly AppSettings appSettings;
        private readonly BuyProductController controller;

        private readonly IList<IDisposable> subscriptions = new List<IDisposable>();
        private BuyProductModel model;
        private bool disposed;

        public BuyProductAndroidPage(BuyProductModel model)
        {
            appSettings = GetDependency<AppSettings>();
            controller = GetDependency<BuyProductController>();

            // Must run before InitWebView, which reads controller.Model rather than the
            // constructor argument.
            controller.SetParameter(model);

            // Creates WebView from XAML, so it must come before InitWebView.
            InitializeComponent();
            InitWebView(controller.Model);

            BindingContext = controller;
        }

        private void InitWebView(BuyProductModel model)
        {
            WebView.BaseUrl = model.BaseUrl;
            WebView.AddNewEventHandler("onPaymentConfirmed", model.PaymentConfirmedEventHandler);
            WebView.AddCookie("USER_TOKEN", model.Token);
            // The subscription is kept for Dispose; the cookie is reset before Reload so the
            // reloaded page gets the newest token.
            subscriptions.Add(controller.WhenRequestReload.Subscribe(buyProductModel =>
            {
                WebView.AddCookie("USER_TOKEN", buyProductModel.Token);
                WebView.Reload();
            }));
        }

        public override void Dispose()
        {
            // Repeat calls return early, so cleanup runs only once.
            if (disposed)
                return;

            disposed = true;

            foreach (var subscription in subscriptions)
                subscription.Dispose();

            base.Dispose();
        }
    }
}
