/*
 * Cell whose overridden InitializeCell hook loads its XAML-declared layout.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Tiles.RealmViewCells
{
    public partial class AssetPhotoMedium : DordenorGridViewControl.FastCell
    {
        protected override void InitializeCell()
        {
            // Builds the controls declared in the paired XAML markup.
            InitializeComponent();
        }
    }
}
