/*
 * Cell whose view tree is built from its paired XAML markup.
 */
using Xamarin.Forms.Xaml;
using VellaTix.Sdk.XF.DordenorGridViewControl;

namespace VellaTix.Sdk.XF.Tiles.ViewCells
{
    public partial class TvGuideOnPlayerCell : FastCell
    {
        protected override void InitializeCell()
        {
            // Creates the views declared in that XAML for this cell.
            InitializeComponent();
        }
    }
}
