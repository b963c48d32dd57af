/*
 * Grid code-behind whose layout comes from the paired XAML markup.
 */
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Tiles.ViewCells
{
    public partial class AssetSeriesEpisodeTabletCell : Grid
    {
        public AssetSeriesEpisodeTabletCell()
        {
            // Builds the XAML-declared child views inside this Grid.
            InitializeComponent();
        }
    }
}
