/*
 * Builds the favorites page from its XAML layout, names it for analytics, binds it to a
 * FavoritesViewModel obtained through GetDependency, and turns off the iOS safe-area inset.
 */
using VellaTix.Sdk.XF.Controls;
using VellaTix.Sdk.XF.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Pages
{
    public partial class FavoritesPage : BaseTemplatedPage
    {
        public FavoritesPage() : base("Favorites")
        {
            InitializeComponent();
            
            AnalyticsPageName = "Favorites screen";

            var viewModel = GetDependency<FavoritesViewModel>();

            this.BindingContext = viewModel;

            // With the safe area off, iOS content can extend under the notch and home-indicator
            // regions instead of being padded away from them.
            On<iOS>().SetUseSafeArea(false);
        }
    }
}
