/*
 * Cell whose view is loaded from its paired XAML when the FastCell base initializes it.
 */
using VellaTix.Sdk.XF.DordenorGridViewControl;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Tiles.ViewCells
{
    public partial class MorePageItemCell : FastCell
    {
        protected override void InitializeCell()
        {
            InitializeComponent();
        }
    }
}
