using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using VellaTix.Sdk.XF.Tiles.Models;

namespace VellaTix.Sdk.XF.Tiles.ViewCells
{
    /// <summary>
    /// Settings Header Cell (iOS)
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SettingsHeaderIosCell : StackLayout
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public SettingsHeaderIosCell()
        {
            // Builds the separators and upper-cased title label from XAML; no children exist
            // before this call.
            InitializeComponent();
        }
    }
}
