/*
 * Code-behind for a XAML-compiled Grid whose content comes entirely from its markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SettingsIosLandscapePageContent : Grid
    {
        public SettingsIosLandscapePageContent()
        {
            // Builds the markup's elements, so named children exist only after this call.
            InitializeComponent();
        }
    }
}
