/*
 * Sets up a popup page whose bindings come from a controller obtained through GetDependency, gives
 * it an analytics name, and asks iOS to auto-hide the home indicator.
 */
using VellaTix.Sdk.XF.Controllers;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;

namespace VellaTix.Sdk.XF.Pages
{
    public partial class PlayerAssetDetailsPage : BasePopupPage
    {
        public PlayerAssetDetailsPage()
        {
			InitializeComponent();
			AnalyticsPageName = "Player asset details screen";
            BindingContext = GetDependency<PlayerAssetDetailsController>();
            // This platform-specific setting only takes effect on iOS.
            On<Xamarin.Forms.PlatformConfiguration.iOS>().SetPrefersHomeIndicatorAutoHidden(true);
        }
    }
}
