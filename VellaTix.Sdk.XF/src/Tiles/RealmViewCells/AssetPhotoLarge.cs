/*
 * Builds a grid cell whose view comes from its paired XAML markup, compiled at build time and
 * loaded in the InitializeCell override.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.XF.DordenorGridViewControl;

namespace VellaTix.Sdk.XF.Tiles.RealmViewCells
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AssetPhotoLarge : VellaTix.Sdk.XF.DordenorGridViewControl.FastCell
    {
        protected override void InitializeCell()
        {
            // InitializeComponent is generated from the XAML file, and without this call the cell
            // has no child views or named elements.
            InitializeComponent();
        }
    }
}
