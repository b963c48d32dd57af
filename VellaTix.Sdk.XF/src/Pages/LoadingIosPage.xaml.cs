/*
 * Shows a loading page defined wholly by its compiled XAML, with no constructor options.
 */
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Pages
{
    [Xamarin.Forms.Xaml.XamlCompilation(Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class LoadingIosPage : ContentPage
    {
        public LoadingIosPage()
        {
            InitializeComponent();
        }
    }
}
