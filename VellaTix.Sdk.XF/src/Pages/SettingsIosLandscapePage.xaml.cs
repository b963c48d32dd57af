/*
 * Builds the iOS landscape settings page, which gets a SettingsController by dependency lookup and
 * binds to it, then resets the master-detail page's Detail to its blank page when the page
 * disappears.
 */
using VellaTix.Sdk.XF.Controllers;

using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Pages
{	
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class SettingsIosLandscapePage : BaseContentPage
	{
        private readonly SettingsController controller;


		public SettingsIosLandscapePage ()
		{
			InitializeComponent ();
            this.AnalyticsPageName = "Settings screen";
            this.IconImageSource = this.GetFontImageSource("FontIconSettings", 24);
            this.ToolbarItems.Add(new ToolbarItem { Text = " " });

            this.controller = this.GetDependency<SettingsController>();
            this.BindingContext = this.controller;
            // Turning off safe-area insets lets content extend to the screen edges instead of
            // being padded in from them.
            On<Xamarin.Forms.PlatformConfiguration.iOS>().SetUseSafeArea(false);
        }



        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // Leaving early when no controller or master-detail page exists means nothing is
            // reset.
            if (this.controller == null)
            {
                return;
            }
            var master = this.controller.GetMasterDetailPage();
            if (master == null)
            {
                return;
            }
            // this workaround needed for reset iPad Landscape Bug
            master.Detail = master.BlankPage;
        }
    }
}
