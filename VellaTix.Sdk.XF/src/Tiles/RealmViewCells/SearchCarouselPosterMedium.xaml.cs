/*
 * Loads the XAML layout before touching Carousel, which InitializeComponent assigns, then exposes
 * that carousel's native grid view as NestedGridView.
 */
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Tiles.RealmViewCells
{
	public partial class SearchCarouselPosterMedium : VellaTix.Sdk.XF.DordenorGridViewControl.FastCell
	{
        protected override void InitializeCell()
        {
            InitializeComponent();

            NestedGridView = Carousel.NativeGridView;
        }
    }
}
