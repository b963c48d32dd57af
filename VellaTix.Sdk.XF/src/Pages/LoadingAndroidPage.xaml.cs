/*
 * Shows a loading page whose XAML gradient can take caller-chosen start and end colors.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoadingAndroidPage : ContentPage
    {
        public LoadingAndroidPage(Color? gradientColorStart = null, Color? gradientColorEnd = null)
        {
            InitializeComponent();
            // Runs after InitializeComponent creates Gradient; a null argument keeps that end's
            // XAML color.
            if(gradientColorStart != null)
            {
                this.Gradient.StartColor = gradientColorStart.Value;
            }
            if (gradientColorEnd != null)
            {
                this.Gradient.EndColor = gradientColorEnd.Value;
            }
        }
    }
}
