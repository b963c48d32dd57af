/*
 * Code-behind for a XAML-compiled partial control; its constructor loads the markup and adds no
 * logic.
 */
using VellaTix.Sdk.XF.Behaviours;
using VellaTix.Sdk.XF.ViewModels;
using VellaTix.Sdk.XF.Views;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Controls.AssetPage
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class AssetChromecastControl
	{
		public AssetChromecastControl()
		{
			// Builds the XAML-declared elements; named fields stay null until this call runs.
			InitializeComponent();
		}
	}
}
