using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using VellaTix.Sdk.XF.Helpers;
using VellaTix.Sdk.XF.Mobile.Helpers;
using VellaTix.Sdk.XF.Helpers.Converters;
using VellaTix.Sdk.XF.MarkupExtensions;
using Alrito.Play.XF.Controllers;
using VellaTix.Sdk.XF.Extensions;
using VellaTix.Sdk.XF.Helpers.Converters.Bindings;
using VellaTix.Sdk.XF.Helpers.ViewControls;
using VellaTix.Sdk.XF.Pages;
using Dordenor.Models;
using VellaTix.Sdk.XF.Tiles;
using VellaTix.Sdk.Options.Models;
using Alrito.Play.XF.Tiles;

namespace Alrito.Play.XF.Pages {
    public partial class PriceListPage : BaseTemplatedPage {
        public PriceListPage() : base("PriceList") {
            AnalyticsPageName = "Price list screen";
            // The controller becomes the binding context before the XAML loads, so the page's
            // bindings resolve against it from the start.
            SetBindingContext();
            InitializeComponent();
            // On iOS, content is not inset to the safe area.
            On<Xamarin.Forms.PlatformConfiguration.iOS>().SetUseSafeArea(false);
        }

        private void SetBindingContext() {
            var controller = GetDependency<PriceListPageController>();
            BindingContext = controller;
        }
    }
}
