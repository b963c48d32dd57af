/*
 * Code-behind for a XAML-compiled frame control; its constructor only builds the view declared in
 * markup.
 */
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Controls.AssetPage
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class AssetToggleFavoriteVodControl : ExtendedFrame
	{
		public AssetToggleFavoriteVodControl()
		{
			InitializeComponent();
		}
	}
}
