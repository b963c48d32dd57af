/*
 * Builds the Android settings page: it loads its XAML layout, names it for analytics, binds it to
 * the settings controller obtained through GetDependency, and sets a 24-size font icon.
 */
using VellaTix.Sdk.XF.Controllers;
using VellaTix.Sdk.XF.MarkupExtensions;
using VellaTix.Sdk.XF.Tiles;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Pages
{
	public partial class SettingsAndroidPage : BaseContentPage
	{
		public SettingsAndroidPage()
		{
			InitializeComponent();
			AnalyticsPageName = "Settings screen";
			BindingContext = this.GetDependency<VellaTix.Sdk.XF.Controllers.SettingsController>();
			IconImageSource = GetFontImageSource("FontIconSettings", 24);
		}
	}
}
