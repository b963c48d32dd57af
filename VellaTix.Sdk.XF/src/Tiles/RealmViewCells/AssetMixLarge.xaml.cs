/*
 * Defines a cell whose layout comes from its XAML markup, which the XamlCompilation attribute
 * compiles ahead of time.
 */
using VellaTix.Sdk.XF.Controls;
using VellaTix.Sdk.XF.DordenorGridViewControl;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Tiles.RealmViewCells
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AssetMixLarge : FastCell
    {
        protected override void InitializeCell()
        {
            // Builds the views declared in the XAML; any named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
