/*
 * Builds the cell from its compiled XAML layout and passes the carousel's grid view to the
 * inherited NestedGridView.
 */
using VellaTix.Sdk.XF.DordenorGridViewControl;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Tiles.RealmViewCells
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CarouselMixSmall : FastCell
    {
        protected override void InitializeCell()
        {
            InitializeComponent();
            // Keep this after InitializeComponent, because Carousel stays null until the XAML has
            // loaded.
            NestedGridView = Carousel.NativeGridView;
        }
    }
}
