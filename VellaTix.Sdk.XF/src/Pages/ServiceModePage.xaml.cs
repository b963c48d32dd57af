/*
 * Sets up a full-screen service-mode page with no navigation bar, bound to a
 * ServiceModeController, and drawing past the iOS safe areas.
 */
using VellaTix.Sdk.XF.Controllers;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;
using NavigationPage = Xamarin.Forms.NavigationPage;

namespace VellaTix.Sdk.XF.Pages {
    public partial class ServiceModePage : BaseContentPage {
        public ServiceModePage() {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar( this, false );
            // Bindings declared in the XAML resolve against this controller once it is set.
            BindingContext = this.GetDependency<ServiceModeController>();
            On<iOS>().SetUseSafeArea( false );
        }
    }
}
