/*
 * Builds the cell from its XAML layout, then exposes the carousel's native grid view as
 * NestedGridView.
 */
using VellaTix.Sdk.XF.DordenorGridViewControl;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Tiles.RealmViewCells
{
    public partial class CarouselPhotoXLarge : FastCell
    {
        protected override void InitializeCell()
        {
            InitializeComponent();
            // Must run after InitializeComponent, which creates the Carousel element.
            NestedGridView = Carousel.NativeGridView;
        }
    }
}
