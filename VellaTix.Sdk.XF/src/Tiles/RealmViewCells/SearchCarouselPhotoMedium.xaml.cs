/*
 * Builds the XAML layout first, since Carousel is only set by InitializeComponent, then hands its
 * native grid view to NestedGridView.
 */
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Tiles.RealmViewCells
{
	public partial class SearchCarouselPhotoMedium : VellaTix.Sdk.XF.DordenorGridViewControl.FastCell
    {
        protected override void InitializeCell()
        {
            InitializeComponent();

            NestedGridView = Carousel.NativeGridView;
        }
    }
}
