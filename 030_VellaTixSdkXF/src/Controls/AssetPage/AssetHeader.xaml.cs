using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Controls.AssetPage
{
	public partial class AssetHeader : StackLayout
	{
		public AssetHeader()
		{
			InitializeComponent();
		}
	}
}
