/*
 * Code-behind for a StackLayout whose XAML is compiled at build time and loaded by the
 * constructor.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Tiles.ViewCells
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SettingsTwoTextsInLineCell : StackLayout
    {
        public SettingsTwoTextsInLineCell()
        {
            // Builds the child views declared in the paired XAML; without this call the layout
            // stays empty.
            InitializeComponent();
        }
    }
}
