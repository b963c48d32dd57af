/*
 * Content page whose whole layout comes from its compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoadingAndroidPageFullImage : ContentPage
    {
        public LoadingAndroidPageFullImage()
        {
            // Builds the view tree declared in the XAML.
            InitializeComponent();
        }
    }
}
