/*
 * Code-behind for a resource dictionary whose entries are declared in XAML.
 */
namespace Alrito.Play.XF.Resources
{
	using Xamarin.Forms;
	using Xamarin.Forms.Xaml;

	public partial class XamlStyleOverides : ResourceDictionary
	{
		public XamlStyleOverides()
		{
			// Loads the XAML-declared resources; without it the dictionary stays empty.
			this.InitializeComponent();
		}
	}
}
