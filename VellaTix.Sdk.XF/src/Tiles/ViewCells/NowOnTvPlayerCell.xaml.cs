/*
 * Grid cell whose layout comes entirely from its paired XAML markup, loaded through the overridden
 * initialization hook.
 */
using VellaTix.Sdk.XF.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Tiles.ViewCells
{
    public partial class NowOnTvOnPlayerCell : DordenorGridViewControl.FastCell
    {
        protected override void InitializeCell()
        {
            // The XAML-generated method builds the declared visual tree into this cell.
            InitializeComponent();
        }
    }
}
