/*
 * Builds the carousel cell from XAML and exposes its banners gallery as the nested grid view.
 */
using VellaTix.Sdk.XF.DordenorGridViewControl;

namespace VellaTix.Sdk.XF.Tiles.ViewCells
{
    public partial class BannerStandardCarouselCell : FastCell
    {
        protected override void InitializeCell()
        {
            InitializeComponent();

            // BannersGallery is only set once InitializeComponent has loaded the XAML.
            NestedGridView = BannersGallery;
        }
    }
}
