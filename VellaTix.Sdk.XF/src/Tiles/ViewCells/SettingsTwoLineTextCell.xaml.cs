/*
 * A StackLayout whose contents are defined in its XAML markup.
 */
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Tiles.ViewCells {
    public partial class SettingsTwoLineTextCell : Xamarin.Forms.StackLayout {
        public SettingsTwoLineTextCell() {
            // Loads the XAML-declared children; without this call the layout stays empty.
            this.InitializeComponent();
        }
    }
}
