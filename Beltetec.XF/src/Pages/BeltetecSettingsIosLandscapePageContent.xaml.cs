/*
 * Code-behind that only builds its view from the compiled XAML and adds no logic of its own.
 */
using Beltetec.XF.Tiles.ViewCells;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Beltetec.XF.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BeltetecSettingsIosLandscapePageContent
    {
        public BeltetecSettingsIosLandscapePageContent ()
        {
            // Named XAML elements stay null until this runs.
            InitializeComponent ();
        }
    }
}
