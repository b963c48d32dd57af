/*
 * Code-behind for a loading page whose XAML is compiled at build time. The constructor only loads
 * that layout.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Velrazo.Mobile.Pages
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class LoadingAndroidPage : ContentPage
	{
		public LoadingAndroidPage ()
		{
			InitializeComponent ();
		}
	}
}
