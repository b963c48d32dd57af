/*
 * Shows an AssetImage's Url in the CoverImage view of a recycled grid cell, through a data binding
 * on iOS and by setting the source directly on other platforms whenever the binding context
 * changes.
 */
using FFImageLoading.Forms;
using VellaTix.Sdk.Abstractions.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Tiles.ViewCells
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AssetImageCell : VellaTix.Sdk.XF.DordenorGridViewControl.FastCell
    {
        public AssetImageCell()
        {
        }

        protected override void InitializeCell()
        {
            InitializeComponent();
            if (Device.RuntimePlatform == Device.iOS)
                CoverImage.SetBinding(CachedImage.SourceProperty, "Url");

        }

        public override void OnBindingContextUpdated(bool isNewBindingContext)
        {
            if (BindingContext == null ||
                Device.RuntimePlatform == Device.iOS)
                return;

            var media = BindingContext as AssetImage;
            if (media == null)
                return;

            // Clearing the source first drops the previous item's image before the new Url is
            // assigned.
            CoverImage.Source = null;
            CoverImage.Source = media.Url;
        }
    }
}
