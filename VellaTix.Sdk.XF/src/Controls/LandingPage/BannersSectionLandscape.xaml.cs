/*
 * A Grid control whose layout comes entirely from its compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Controls.LandingPage
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BannersSectionLandscape : Grid
    {
        public BannersSectionLandscape()
        {
            // Loads the children declared in XAML; without this call the grid stays empty.
            InitializeComponent();
        }
    }

}
