/*
 * Shows a list of purchasable products by handing them to a resolved controller that serves as the
 * binding context, and forwards list selection changes to the controller's command.
 */
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;

using VellaTix.Sdk.Abstractions.Models.ProductPurchase;

using VellaTix.Sdk.XF.Controllers;

namespace VellaTix.Sdk.XF.Pages
{
    public partial class PurchasableInAppProductsListPage : BaseContentPage
    {
        private readonly PurchasableInAppProductsListController controller;
        private bool disposed;

        public PurchasableInAppProductsListPage(IEnumerable<IProductPurchaseModel> purchasableProducts)
        {
            this.controller = GetDependency<PurchasableInAppProductsListController>();
            // The products reach the controller before InitializeComponent and the BindingContext
            // assignment, so it holds them before the XAML bindings attach.
            this.controller.SetParameter(purchasableProducts);

            InitializeComponent();
            BindingContext = controller;

            AnalyticsPageName = "Buy product screen";
            // Turns off iOS safe-area insets, letting content extend under the status bar and
            // notch.
            On<iOS>().SetUseSafeArea(false);
        }

        private void ProductsCollectionView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e != default)
            {
                // The whole event args object is the command parameter.
                controller?.ItemSelectedCommand?.Execute(e);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposed)
            {
                return;
            }

            // Repeated Dispose calls return early.
            disposed = true;

            base.Dispose(disposing);
        }
    }
}
