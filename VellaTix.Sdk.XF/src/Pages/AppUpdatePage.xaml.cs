/*
 * Shows a full-screen update prompt whose view binds to a controller resolved from dependencies
 * and given the version-check result.
 */
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.XF.Controllers;
using System.Diagnostics.CodeAnalysis;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using NavigationPage = Xamarin.Forms.NavigationPage;

namespace VellaTix.Sdk.XF.Pages
{
    [SuppressMessage("Maintainability", "CA1506:Avoid excessive class coupling", Justification = "<Pending>")]
    [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
    public partial class AppUpdatePage : BaseContentPage
    {
        public AppUpdatePage(CheckVersionData checkVersionData)
        {
            NavigationPage.SetHasNavigationBar(this, false);
            var controller = GetDependency<AppUpdateController>();
            // The controller is given its data and set as BindingContext before
            // InitializeComponent, so XAML bindings read the update details.
            controller.SetParameter(checkVersionData);
            BindingContext = controller;

            InitializeComponent();
            // The page name is set only after the cookie-policy preference is accepted; a missing
            // key counts as not accepted.
            if (Preferences.Get("hasUserAcceptedCookiePolicy", false))
            {
                AnalyticsPageName = "Update screen";
            }

            // On iOS, content draws under the notch and status bar.
            On<iOS>().SetUseSafeArea(false);
        }
    }
}
