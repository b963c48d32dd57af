/*
 * Shows the price list page, binding its XAML to a controller fetched through the base page's
 * dependency lookup and letting iOS content extend past the safe area.
 */
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PriceListPage : BaseTemplatedPage
    {
        public PriceListPage() : base("PriceList")
        {
            AnalyticsPageName = "Price list screen";

            // The controller is bound before the XAML loads, so its bindings resolve against it
            // from the start.
            SetBindingContext();

            InitializeComponent();

            On<iOS>().SetUseSafeArea(false);
        }

        private void SetBindingContext()
        {
            var controller = GetDependency<Controllers.PriceListPageController>();
            BindingContext = controller;
        }
    }
}
