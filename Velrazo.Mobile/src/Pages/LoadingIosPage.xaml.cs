/*
 * Code-behind for the iOS loading page. The constructor only loads its XAML layout.
 */
using Xamarin.Forms;

namespace Velrazo.Mobile.Pages
{
	public partial class LoadingIosPage : ContentPage
	{
		public LoadingIosPage ()
		{
			InitializeComponent ();
		}
	}
}
