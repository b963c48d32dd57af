/*
 * Sets up a compiled XAML page, names it for analytics, and binds it to a controller fetched
 * through GetDependency.
 */
using VellaTix.Sdk.XF.Controllers;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FavoriteVodsPage
    {
        public FavoriteVodsPage()
        {
            InitializeComponent();

            AnalyticsPageName = "Favorite vods page";

            BindingContext = GetDependency<FavoriteVodsController>();
        }
    }
}
