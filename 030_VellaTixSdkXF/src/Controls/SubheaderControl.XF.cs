using VellaTix.Sdk.XF.Extension;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Controls
{
	[Xamarin.Forms.Xaml.XamlFilePath("Controls/SubheaderControl.XF.xaml")]
	public partial class SubheaderControl : Grid
	{
		/// <summary>
		/// Header row whose arrow, borders, gradient background and tap command are set by the page
		/// that hosts it.
		/// </summary>
		public SubheaderControl()
		{
			InitializeComponent();
		}
	}
}
