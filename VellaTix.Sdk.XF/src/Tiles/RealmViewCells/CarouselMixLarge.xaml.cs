/*
 * Loads the cell's compiled XAML layout, then hands the carousel's grid view to the inherited
 * NestedGridView member.
 */
using VellaTix.Sdk.XF.DordenorGridViewControl;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Tiles.RealmViewCells
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CarouselMixLarge : FastCell
    {
        protected override void InitializeCell()
        {
            InitializeComponent();
            // Carousel is only filled in by InitializeComponent, so this line must come after that
            // call.
            NestedGridView = Carousel.NativeGridView;
        }
    }
}
