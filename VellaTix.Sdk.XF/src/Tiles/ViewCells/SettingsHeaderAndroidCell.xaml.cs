/*
 * Code-behind for a StackLayout whose content is defined in its paired XAML, compiled at build
 * time.
 */
using VellaTix.Sdk.XF.Tiles.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Tiles.ViewCells
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SettingsHeaderAndroidCell : StackLayout
    {
        public SettingsHeaderAndroidCell()
        {
            // Builds the XAML-defined children; without this call the layout stays empty.
            InitializeComponent();
        }
    }
}
