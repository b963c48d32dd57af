/*
 * Navigation bar view deriving from BaseNavigationBarControl, with its layout defined in compiled
 * XAML markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NavigationBarControlIos : BaseNavigationBarControl
    {
        public NavigationBarControlIos()
        {
            // Builds the elements declared in the paired XAML; without this call the control
            // renders empty.
            InitializeComponent();
        }
    }
}
