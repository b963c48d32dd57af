/*
 * Loads the cell's compiled XAML layout, then exposes its grid view as the inherited nested grid
 * view.
 */
using VellaTix.Sdk.XF.DordenorGridViewControl;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Tiles.ViewCells
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CarouselContainerCell : FastCell
    {
        protected override void InitializeCell()
        {
            InitializeComponent();
            // Must follow InitializeComponent, which creates the named XAML element.
            NestedGridView = NativeGridView;
        }
    }
}
