/*
 * Code-behind that loads this grid cell's XAML layout when the FastCell base initializes it.
 */
using VellaTix.Sdk.XF.DordenorGridViewControl;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Tiles.ViewCells
{
	public partial class TvGuideHourAssetCell : FastCell
	{
		protected override void InitializeCell()
		{
			// Builds the views declared in the paired XAML file.
			InitializeComponent();
		}
	}
}
