/*
 * Shows a list of purchasable in-app products. The constructor resolves a controller, hands it the
 * products, builds the XAML and binds the page to it. Collection selection events are forwarded to
 * the controller's command, and Dispose releases held subscriptions once before base disposal.
 */
using System;
using System.Collections.Generic;
using VellaTix.Sdk.XF.Pages;
using VellaTix.Sdk.Abstractions.Models.ProductPurchase;
using VellaTix.Sdk.XF.Controllers;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;

namespace Alrito.Play.XF.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PurchasableInAppProductsListPage : BaseContentPage
    {
        private readonly PurchasableInAppProductsListController controller;
        private bool disposed;
        private readonly IList<IDisposable> subscriptions = new List<IDisposable>();

        public PurchasableInAppProductsListPage(IEnumerable<IProductPurchaseModel> purchasableProducts)
        {
            controller = GetDependency<PurchasableInAppProductsListController>();
            // The products are set before BindingContext is assigned, so the bindings first read a
            // controller that already holds them.
            controller.SetParameter(purchasableProducts);
            
            InitializeComponent();

            BindingContext = controller;
            AnalyticsPageName = "Buy product screen";

            // On iOS the content is not inset to the safe area, so the layout extends under
            // notches and bars.
            this.On<iOS>().SetUseSafeArea(false);
        }

        private void ProductsCollectionView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Null event args are ignored; otherwise the whole args object is passed as the
            // command parameter.
            if (e == null)
            {
                return;
            }

            controller?.ItemSelectedCommand?.Execute(e);
        }

        public override void Dispose()
        {
            // The flag makes repeated calls no-ops, so the subscriptions and base disposal run
            // only once.
            if (disposed)
            {
                return;
            }

            foreach (var subscription in subscriptions)
            {
                subscription.Dispose();
            }

            disposed = true;
            
            base.Dispose();
        }
    }
}
