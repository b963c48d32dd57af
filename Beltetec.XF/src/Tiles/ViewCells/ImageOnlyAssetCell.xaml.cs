/*
 * A grid cell showing only a cover image: it drops the image source when the cell disappears and
 * binds it again to the tile model's cover image URL each time the cell appears.
 */
using VellaTix.Sdk.XF.DordenorGridViewControl;
using VellaTix.Sdk.XF.Tiles.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Beltetec.XF.Tiles.ViewCells
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ImageOnlyAssetCell : FastCell
    {
        protected override void InitializeCell()
        {
            InitializeComponent();
        }

        public override void OnCellDisappeared()
        {
            base.OnCellDisappeared();
            CoverImage.Source = null;
        }

        public override void OnCellAppearing()
        {
            base.OnCellAppearing();
            // Binding again here brings back the image that was set to null on disappearing,
            // taking the URL from the cell's current binding context.
            CoverImage.SetBinding(FFImageLoading.Forms.CachedImage.SourceProperty, nameof(TalladexListTileModel.CoverImageUrl));
        }
    }
}
