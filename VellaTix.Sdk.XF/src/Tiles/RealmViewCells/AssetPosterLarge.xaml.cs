/*
 * Code-behind for a compiled-XAML grid cell whose layout loads when InitializeCell runs.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Tiles.RealmViewCells
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AssetPosterLarge : DordenorGridViewControl.FastCell
    {
        protected override void InitializeCell()
        {
           // The XAML-generated InitializeComponent builds the cell's view; skipping it leaves the
           // cell empty.
           this.InitializeComponent();
        }

    }
}
