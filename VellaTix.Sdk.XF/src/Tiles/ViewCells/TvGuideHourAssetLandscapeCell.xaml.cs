/*
 * Supplies a compiled-XAML view cell whose layout is loaded when FastCell invokes the
 * InitializeCell override.
 */
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.XF.DordenorGridViewControl;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Tiles.ViewCells
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TvGuideHourAssetLandscapeCell : FastCell
    {
        protected override void InitializeCell()
        {
            // Builds the XAML-defined controls; without it the cell stays empty.
            InitializeComponent();
        }
    }
}
