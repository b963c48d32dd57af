using Dordenor.Sdk.XF.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Tiles.ViewCells
{
	[XamlFilePath("Tiles\\ViewCells\\PackageCell.xaml")]
	public partial class PackageCell : FastCell
	{
		protected override void InitializeCell()
		{
			// Builds the layout from PackageCell.xaml, binding the label to PackageName.
			InitializeComponent();
		}
	}
}
