/*
 * Code-behind for a Grid whose layout lives entirely in compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Controls.LandingPage
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BannersSectionPortrait : Grid
    {
        public BannersSectionPortrait()
        {
            // Loads the XAML-declared children into this Grid.
            InitializeComponent();
        }
    }
}
