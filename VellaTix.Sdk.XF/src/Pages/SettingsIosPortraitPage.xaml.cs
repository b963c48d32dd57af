/*
 * Builds the portrait iOS settings page. It loads the XAML, sets the analytics name and a
 * font-glyph tab icon, binds to the shared settings controller, and pads content to the iOS safe
 * area.
 */
using VellaTix.Sdk.XF.Controllers;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Page = Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page;

namespace VellaTix.Sdk.XF.Pages
{

    public partial class SettingsIosPortraitPage : BaseContentPage
    {

        public SettingsIosPortraitPage()
        {
            InitializeComponent();
            
            AnalyticsPageName = "Settings screen";
            
            IconImageSource = GetFontImageSource("FontIconSettings");
            BindingContext = GetDependency<SettingsController>();

            // Without this, the page content can run under the notch and home indicator on iOS.
            On<iOS>().SetUseSafeArea(true);
        }

    }

}
