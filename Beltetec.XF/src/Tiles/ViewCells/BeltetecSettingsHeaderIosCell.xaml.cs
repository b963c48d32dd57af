/*
 * Code-behind for a StackLayout whose content is defined in compiled XAML.
 */
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Beltetec.XF.Tiles.ViewCells
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BeltetecSettingsHeaderIosCell : StackLayout
    {
        public BeltetecSettingsHeaderIosCell()
        {
            // Builds the XAML-defined children; skipping it leaves the layout empty.
            InitializeComponent();
        }
    }
}
