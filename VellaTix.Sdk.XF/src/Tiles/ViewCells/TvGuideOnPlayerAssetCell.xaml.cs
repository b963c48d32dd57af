/*
 * Loads this cell's layout from its paired XAML file when the cell is initialized.
 */
using Newtonsoft.Json;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Tiles.ViewCells
{
    public partial class TvGuideOnPlayerAssetCell : DordenorGridViewControl.FastCell
    {
        protected override void InitializeCell()
        {
            // Builds the view tree declared in the XAML markup.
            InitializeComponent();
        }
    }
}
