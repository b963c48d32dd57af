/*
 * Loads this cell's XAML-defined layout through an initialization hook overridden from FastCell.
 */
using VellaTix.Sdk.XF.DordenorGridViewControl;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Tiles.ViewCells
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NowOnTvPortraitCell : FastCell
    {
        protected override void InitializeCell()
        {
            // Builds the child views from the paired XAML, which is compiled at build time.
            InitializeComponent();
        }
    }
}
