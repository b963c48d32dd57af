/*
 * Loads the cell's compiled XAML layout, then exposes the carousel's native grid view through the
 * cell's NestedGridView property.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Tiles.RealmViewCells
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CarouselPhotoMedium : DordenorGridViewControl.FastCell
    {
        protected override void InitializeCell()
        {
            InitializeComponent();
            // Carousel is only set once InitializeComponent has run, so this order matters.
            NestedGridView = Carousel.NativeGridView;
        }
    }
}
