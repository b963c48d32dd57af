/*
 * Code-behind for a Xamarin.Forms ContentView whose layout comes from its XAML.
 */
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Tiles.ViewCells
{
    public partial class SettingsButtonCell : ContentView
    {
        public SettingsButtonCell()
        {
            // Builds the paired XAML content; without it the view stays empty.
            InitializeComponent();
        }
    }
}
