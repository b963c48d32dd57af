/*
 * A Xamarin.Forms page that builds its content from its XAML markup when constructed.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Alrito.Play.XF.Pages
{
    public partial class LoadingIosPage : ContentPage
    {
        public LoadingIosPage()
        {
            InitializeComponent();
        }
    }
}
