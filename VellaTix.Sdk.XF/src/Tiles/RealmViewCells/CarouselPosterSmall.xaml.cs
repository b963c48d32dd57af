/*
 * Loads the cell's XAML, then sets NestedGridView to the carousel's native grid view.
 */
using VellaTix.Sdk.XF.DordenorGridViewControl;

namespace VellaTix.Sdk.XF.Tiles.RealmViewCells
{
    public partial class CarouselPosterSmall : FastCell
    {
        protected override void InitializeCell()
        {
            InitializeComponent();

            // Must follow InitializeComponent, which creates the Carousel element.
            NestedGridView = Carousel.NativeGridView;
        }
    }
}
