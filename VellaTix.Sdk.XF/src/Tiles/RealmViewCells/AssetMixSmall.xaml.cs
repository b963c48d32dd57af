/*
 * A list cell whose layout is defined in XAML compiled at build time, and which builds that layout
 * in its InitializeCell override.
 */
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Portable;
using VellaTix.Sdk.XF.DordenorGridViewControl;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Tiles.RealmViewCells
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AssetMixSmall : FastCell
    {
        protected override void InitializeCell()
        {
            // Loads the XAML-defined child views; without this call the cell shows none of its
            // layout.
            InitializeComponent();
        }
    }
}
