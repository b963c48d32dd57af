/*
 * Shows a login code screen bound to an AtvLoginCodeController, and asks that controller to
 * recheck whether the login button is enabled each time the code text changes.
 */
using VellaTix.Sdk.XF.Controllers;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AtvLoginCodePage : BaseContentPage
    {
        public AtvLoginCodePage()
        {
            // Set before InitializeComponent so bindings built from the XAML resolve against the
            // controller.
            BindingContext = this.GetDependency<AtvLoginCodeController>();
            InitializeComponent();
            AnalyticsPageName = "AndroidTV login code screen";
            On<iOS>().SetUseSafeArea(false);
        }

        /// <summary>
        /// If BindingContext is null, the update is skipped.
        /// </summary>
        private void CodeChange_OnTextChanged(object sender, TextChangedEventArgs e)
        {
            ((AtvLoginCodeController)BindingContext)?.SetIsLoginButtonEnabled();
        }
    }
}
