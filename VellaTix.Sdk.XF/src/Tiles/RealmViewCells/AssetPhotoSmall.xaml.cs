/*
 * Defines a grid cell whose visual layout comes from its compiled XAML, loaded in the
 * InitializeCell override.
 */
using VellaTix.Sdk.Abstractions.LiveData;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Tiles.RealmViewCells
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AssetPhotoSmall : DordenorGridViewControl.FastCell
    {
        protected override void InitializeCell()
        {
            // Builds the cell's children from the XAML markup.
            InitializeComponent();
        }
    }
}
