/*
 * Builds the cell from its XAML layout, then exposes the carousel's native grid view as
 * NestedGridView.
 */
using VellaTix.Sdk.XF.DordenorGridViewControl;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Tiles.RealmViewCells
{
    public partial class CarouselPosterMedium : FastCell
    {
        protected override void InitializeCell()
        {
            InitializeComponent();
            // Keep this after InitializeComponent, because Carousel does not exist before that
            // call.
            NestedGridView = Carousel.NativeGridView;
        }
    }
}
