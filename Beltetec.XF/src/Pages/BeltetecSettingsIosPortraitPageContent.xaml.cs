/*
 * Portrait counterpart whose constructor only loads its build-time-compiled XAML layout, with no
 * further behavior.
 */
using Beltetec.XF.Tiles.ViewCells;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Beltetec.XF.Pages
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BeltetecSettingsIosPortraitPageContent
	{
		public BeltetecSettingsIosPortraitPageContent ()
		{
			InitializeComponent ();
		}
	}
}
