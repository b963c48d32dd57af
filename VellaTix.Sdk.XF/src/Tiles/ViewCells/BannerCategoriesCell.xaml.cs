/*
 * Shows a BannerTileModel's image: on iOS through a binding to ImageUrl made once at creation,
 * elsewhere by assigning the source by hand on each binding context change.
 */
using VellaTix.Sdk.Portable.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Tiles.ViewCells
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BannerCategoriesCell
    {
        protected override void InitializeCell()
        {
            InitializeComponent();

            if (Device.RuntimePlatform == Device.iOS)
                BannerImage.SetBinding(FFImageLoading.Forms.CachedImage.SourceProperty, nameof(BannerTileModel.ImageUrl));
        }

        public override void OnBindingContextUpdated(bool isNewBindingContext)
        {
            if (BindingContext == null || Device.RuntimePlatform == Device.iOS)
                return;

            var item = (BindingContext as BannerTileModel);
            if (item == null)
                return;

            // Clearing first makes the next assignment a real change even when the URL equals the
            // previous one.
            BannerImage.Source = null;
            BannerImage.Source = item.ImageUrl;
        }
    }
}
