/*
 * Grid-based control whose layout is built from its paired XAML at construction.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Controls
{
	public partial class SubheaderControl : Grid
	{
		public SubheaderControl()
		{
			InitializeComponent();
		}
	}
}
