using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Tiles.ViewCells
{
    /// <summary>
    /// Settings row with a title, a second line and a switch
    /// </summary>
    public partial class SettingsSwitchCell : StackLayout
    {
        /// <summary>
        /// Creates new instance of <see cref="SettingsSwitchCell"/>
        /// </summary>
        public SettingsSwitchCell()
        {
            // Builds the XAML layout, whose bindings are typed for a SettingsCellModel binding
            // context.
            this.InitializeComponent();
        }
    }
}
