/*
 * Loads the cell's compiled XAML layout, then exposes the carousel's grid view through the
 * inherited NestedGridView.
 */
using VellaTix.Sdk.XF.DordenorGridViewControl;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Tiles.RealmViewCells
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CarouselMixXLarge : FastCell
    {
        protected override void InitializeCell()
        {
            InitializeComponent();
            // Carousel exists only once InitializeComponent has built the XAML tree, so the order
            // matters.
            NestedGridView = Carousel.NativeGridView;
        }
    }
}
