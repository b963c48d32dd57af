/*
 * Data template whose cell layout is declared in its paired XAML markup.
 */
using VellaTix.Sdk.Abstractions;
using VellaTix.Sdk.XF.Helpers;
using VellaTix.Sdk.XF.MarkupExtensions;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace VellaTix.Sdk.XF.Tiles.ViewCells
{
    public partial class AssetPhotoGalleryCell : DataTemplate
    {
        public AssetPhotoGalleryCell()
        {
            // Loads that markup; without this call the XAML-declared layout is never applied.
            InitializeComponent();
        }
    }
}
