/*
 * Sets up a favorites page whose grid row width comes from an app resource chosen by image role
 * and device idiom. The constructor then resolves a controller, passes it the navigation model and
 * binds the page to it, with iOS safe-area insets turned off.
 */
using VellaTix.Sdk.Portable.Models.Navigation;
using VellaTix.Sdk.XF.Controllers;
using VellaTix.Sdk.XF.DordenorGridViewControl;
using Dordenor.Modules.Mobile.Data;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;
using Application = Xamarin.Forms.Application;

namespace VellaTix.Sdk.XF.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FavoritesSectionPage : BaseContentPage
    {
        public FavoritesSectionPage(ToplistNavigationModel navigationModel)
        {
            InitializeComponent();

            AnalyticsPageName = "Favorites section screen";

            // This runs after InitializeComponent because the XAML load creates DordenorGridView.
            DordenorGridView.MaxItemsPerRow = GetMaxItemsPerRow(navigationModel.ImageRole);

            var controller = GetDependency<FavoritesSectionController>();
            controller.SetParameter(navigationModel);

            BindingContext = controller;

            On<iOS>().SetUseSafeArea(false);
        }

        private int GetMaxItemsPerRow(ImageRole imageRole)
        {
            var key = "MaxPhotoCellsInRow";
            // Only Poster switches keys; every other role reads the photo key.
            if (imageRole == ImageRole.Poster)
                key = "MaxPosterCellsInRow";

            var result = 2;
            if (Application.Current.Resources.TryGetValue(key, out var resourceValue))
            {
                if (resourceValue is OnIdiom<int> onIdiom)
                    result = Device.Idiom == TargetIdiom.Tablet ? onIdiom.Tablet : onIdiom.Phone;
            }

            // A missing resource or one that isn't OnIdiom<int> keeps 2; a configured 0 or
            // negative value also falls back to 2.
            return result < 1 ? 2 : result;
        }
    }
}
