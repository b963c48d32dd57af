/*
 * Asset cell variant that turns on overlay text coloring before running the base cell's
 * initialization.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Tiles.ViewCells
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OverlayAssetCell : AssetCell
    {
        protected override void InitializeCell()
        {
            useOverlayTextColor = true;

            // Called after setting the flag, so the base initialization already sees it as true.
            base.InitializeCell();
        }
    }
}
