/*
 * Code-behind for a compiled XAML cell, building its view tree inside the InitializeCell override.
 */
using VellaTix.Sdk.XF.Helpers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Tiles.RealmViewCells
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AssetPosterXLarge : DordenorGridViewControl.FastCell
    {
        protected override void InitializeCell()
        {
            // Loads the views declared in the XAML; without this call the cell has no content.
            InitializeComponent();
        }
    }
}
