/*
 * A Xamarin.Forms page whose constructor builds its controls from the paired XAML file.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Alrito.Play.XF.Pages
{
    public partial class LoadingAndroidPage : ContentPage
    {
        public LoadingAndroidPage()
        {
            InitializeComponent();
        }
    }
}
