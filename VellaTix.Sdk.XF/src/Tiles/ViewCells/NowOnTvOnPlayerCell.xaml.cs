/*
 * Defines a list cell whose layout comes from its paired XAML markup, adding no logic beyond
 * loading it.
 */
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Tiles.ViewCells
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NowOnTvOnPlayerCell : VellaTix.Sdk.XF.DordenorGridViewControl.FastCell
    {
        public NowOnTvOnPlayerCell()
        {
            // Builds the child views declared in the paired XAML; without this call the cell has
            // no content.
            InitializeComponent();
        }
    }
}
