/*
 * Code-behind for a compiled-XAML view deriving from TransparentGrid, whose content comes from its
 * XAML markup.
 */
using VellaTix.Sdk.XF.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WindowedPlayerAdsView : TransparentGrid
    {
        public WindowedPlayerAdsView()
        {
            // Builds the children declared in the XAML; without this call the view stays empty.
            InitializeComponent();
        }
    }
}
