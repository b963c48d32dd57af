/*
 * Cell whose initialization override builds its view from the paired XAML markup.
 */
using VellaTix.Sdk.XF.DordenorGridViewControl;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Tiles.ViewCells
{
    public partial class TvGuideChannelAssetCell : FastCell
    {
        protected override void InitializeCell()
        {
            InitializeComponent();
        }
    }
}
