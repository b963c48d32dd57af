/*
 * Builds the cell from its XAML layout, then hands the carousel's native grid view to
 * NestedGridView.
 */
using VellaTix.Sdk.XF.DordenorGridViewControl;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Tiles.RealmViewCells
{
    public partial class CarouselPosterLarge : FastCell
    {
        protected override void InitializeCell()
        {
            InitializeComponent();
            // Carousel is set only by InitializeComponent, so this assignment has to come second.
            NestedGridView = Carousel.NativeGridView;
        }
    }
}
