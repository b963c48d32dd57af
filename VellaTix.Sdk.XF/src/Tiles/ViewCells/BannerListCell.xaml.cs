/*
 * Shows a banner's image from the bound model's ImageUrl, via a binding set up at initialization
 * on iOS and by direct assignment on each binding-context change elsewhere.
 */
using FFImageLoading.Forms;
using VellaTix.Sdk.Portable.Models;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Tiles.ViewCells
{
    public partial class BannerListCell
    {
        protected override void InitializeCell()
        {
            InitializeComponent();
            if (Device.RuntimePlatform == "iOS")
            {
                this.BannerImage.SetBinding(CachedImage.SourceProperty, "ImageUrl");
            }
        }

        public override void OnBindingContextUpdated(bool isNewBindingContext)
        {
            // iOS is skipped because the binding from InitializeCell already supplies the source.
            if (this.BindingContext == null || Device.RuntimePlatform == "iOS") return;
            var model = this.BindingContext as BannerTileModel;
            if (model == null) return;

            // Setting null first clears the previous model's image before the new URL is assigned.
            this.BannerImage.Source = null;
            this.BannerImage.Source = model.ImageUrl;
        }
    }
}
