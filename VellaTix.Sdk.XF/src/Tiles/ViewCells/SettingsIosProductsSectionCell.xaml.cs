/*
 * Code-behind for a Grid whose children are declared in the XAML file named in its attribute.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Tiles.ViewCells
{
    [XamlFilePath("Tiles/ViewCells/SettingsIosProductsSectionCell.xaml")]
    public partial class SettingsIosProductsSectionCell : Grid
    {
        /// <summary>
        /// InitializeComponent loads that XAML markup into this Grid.
        /// </summary>
        public SettingsIosProductsSectionCell() { InitializeComponent(); }
    }
}
