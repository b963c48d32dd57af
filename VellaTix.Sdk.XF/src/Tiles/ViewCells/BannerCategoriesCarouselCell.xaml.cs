/*
 * Builds the cell's XAML layout, then exposes its banners gallery as the nested grid view.
 */
namespace VellaTix.Sdk.XF.Tiles.ViewCells
{
    public partial class BannerCategoriesCarouselCell : DordenorGridViewControl.FastCell
    {
        protected override void InitializeCell()
        {
            InitializeComponent();
            // Must follow InitializeComponent, which creates BannersGallery from the XAML.
            NestedGridView = BannersGallery;
        }
    }
}
