/*
 * Loads the cell's XAML, then sets NestedGridView to the carousel's native grid view.
 */
using VellaTix.Sdk.XF.DordenorGridViewControl;

namespace VellaTix.Sdk.XF.Tiles.RealmViewCells
{
    public partial class CarouselRecordingsCell : FastCell
    {
        protected override void InitializeCell()
        {
            InitializeComponent();

            // This step depends on InitializeComponent having created Carousel first.
            NestedGridView = Carousel.NativeGridView;
        }
    }
}
