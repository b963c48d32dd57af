/*
 * Sets up a page whose XAML bindings resolve against a controller fetched through GetDependency,
 * and gives the page a name for analytics.
 */
using Beltetec.XF.Controllers;
using VellaTix.Sdk.XF.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Beltetec.XF.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UserFavoriteCategoryChangeIosPage : BaseContentPage, IRemoveCastFromNavigation
    {
        private readonly UserFavoriteCategoryChangeController controller;

        public UserFavoriteCategoryChangeIosPage()
        {
            InitializeComponent();
            AnalyticsPageName = "User favorite category change page";

            controller = GetDependency<UserFavoriteCategoryChangeController>();
            // The controller becomes the binding source for every XAML binding that sets no source
            // of its own.
            BindingContext = controller;
        }
    }
}
