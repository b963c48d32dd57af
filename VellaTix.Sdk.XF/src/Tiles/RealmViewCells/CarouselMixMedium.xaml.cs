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
    public partial class CarouselMixMedium : FastCell
    {
        protected override void InitializeCell()
        {
            InitializeComponent();
            // This depends on InitializeComponent having run first, because that call assigns
            // Carousel from the XAML.
            NestedGridView = Carousel.NativeGridView;
        }
    }
}
