/*
 * Code-behind whose constructor only loads the page's XAML-defined content.
 */
using Xamarin.Forms;

namespace Beltetec.XF.Pages
{
    public partial class LoadingBeltetecPage : ContentPage
    {
        public LoadingBeltetecPage()
        {
            InitializeComponent();
        }
    }
}
