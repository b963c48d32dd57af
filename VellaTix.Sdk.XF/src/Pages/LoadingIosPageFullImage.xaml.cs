/*
 * Content page with no logic of its own; its layout comes from compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoadingIosPageFullImage : ContentPage
    {
        public LoadingIosPageFullImage()
        {
            // Creates the controls the XAML declares.
            InitializeComponent();
        }
    }
}
