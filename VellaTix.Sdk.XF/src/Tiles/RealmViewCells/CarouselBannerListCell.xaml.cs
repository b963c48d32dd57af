/*
 * Grid cell that hosts a carousel and hands that carousel's native grid view to the base cell as
 * its nested grid view.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using VellaTix.Sdk.XF.Controls;
namespace VellaTix.Sdk.XF.Tiles.RealmViewCells
{
    public partial class CarouselBannerListCell : DordenorGridViewControl.FastCell
    {
        protected override void InitializeCell()
        {
            InitializeComponent();
            // Carousel exists only after InitializeComponent, so this line must follow it.
            NestedGridView = Carousel.NativeGridView;
        }
        
        public CarouselBannerListCell()
        {}
    }
}
