/*
 * Shows a banner tile's image in a reusable grid cell. On iOS the image is data-bound to ImageUrl
 * once, when the cell is created; on other platforms the source is assigned by hand whenever the
 * binding context changes.
 */
using FFImageLoading.Forms;
using VellaTix.Sdk.Portable.Models;
using VellaTix.Sdk.XF.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Tiles.ViewCells {
    public partial class BannerStandardCell
        : VellaTix.Sdk.XF.DordenorGridViewControl.FastCell {
        protected override void InitializeCell() {
            InitializeComponent();
            if(Xamarin.Forms.Device.RuntimePlatform == Xamarin.Forms.Device.iOS) {
                BannerImage.SetBinding(CachedImage.SourceProperty, "ImageUrl");
            }
        }

        public override void OnBindingContextUpdated(bool isNewBindingContext) {
            if(BindingContext == null || Xamarin.Forms.Device.RuntimePlatform == Xamarin.Forms.Device.iOS) {
                return;
            }

            var model = BindingContext as BannerTileModel;
            if(model == null) {
                return;
            }
            // Clearing first makes Source change even when a reused cell receives the same URL
            // again.
            BannerImage.Source = null;
            BannerImage.Source = model.ImageUrl;
        }
    }
}
