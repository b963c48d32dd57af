/*
 * Builds a page from the "PriceList" template, binds it to a PriceListPageController obtained
 * through GetDependency, and turns off the iOS safe-area inset.
 */
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using VellaTix.Sdk.XF.Helpers;
using VellaTix.Sdk.XF.MarkupExtensions;
using Alrito.Play.XF.Controllers;
using VellaTix.Sdk.XF.Extensions;
using VellaTix.Sdk.XF.Controllers;
using VellaTix.Sdk.XF.Pages;
using VellaTix.Sdk.XF.Tiles;

namespace Alrito.Play.XF.Pages {
    public partial class PriceListPage : BaseTemplatedPage {
        public PriceListPage() : base("PriceList") {
            AnalyticsPageName = "Price list screen";
            // The controller becomes the binding context before InitializeComponent, so the XAML's
            // bindings already have it when the markup loads.
            SetBindingContext();
            InitializeComponent();
            On<Xamarin.Forms.PlatformConfiguration.iOS>().SetUseSafeArea(false);
        }

        private void SetBindingContext() {
            var controller = GetDependency<PriceListPageController>();
            BindingContext = controller;
        }
    }
}
