/*
 * Constructs the page and builds its XAML-defined layout when it is created.
 */
using Dordenor.Sdk.XF.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Alrito.Play.XF.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AuthAdditionalInfoPage : BaseContentPage
    {
        public AuthAdditionalInfoPage()
        {
            // Named XAML controls stay null until this call assigns them.
            InitializeComponent();
        }
    }
}
