/*
 * Builds this grid cell's visual content by loading its paired XAML markup when the cell
 * initializes.
 */
using VellaTix.Sdk.XF.Controls;
using VellaTix.Sdk.XF.DordenorGridViewControl;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Tiles.ViewCells
{
	public partial class PackageCell : FastCell
	{
		protected override void InitializeCell()
		{
			InitializeComponent();
		}
	}
}
