/*
 * Password-reset screen whose XAML binds to a PasswordResetController obtained from the base
 * page's dependency lookup. On Android, a spacer under the form is grown when an entry gains focus
 * and collapsed again when it loses focus.
 */
using VellaTix.Sdk.XF.Controllers;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PasswordResetPage : BaseContentPage
    {
        /// <summary>
        /// Height given to AdditionalSpaceBoxView while an entry has focus.
        /// </summary>
        private double additionalBottomSpaceHeight;

        public PasswordResetPage()
        {
            PasswordResetController passwordResetController = GetDependency<PasswordResetController>();

            // Set before InitializeComponent so the XAML controls pick up the controller as their
            // binding context as soon as they are created.
            BindingContext = passwordResetController;

            InitializeComponent();

            AnalyticsPageName = "Password reset screen";

            // Safe-area padding is turned off on iOS, so the page's content can extend into the
            // notch and home-indicator regions.
            On<iOS>().SetUseSafeArea(false);
        }

        private void CustomEntry_Focused(object sender, FocusEventArgs e)
        {
            if (Device.RuntimePlatform.Equals(Device.Android))
            {
                // Android only: the spacer under the form makes room for the keyboard while the
                // e-mail field has focus.
                AdditionalSpaceBoxView.HeightRequest = additionalBottomSpaceHeight;
            }
        }

        private void CustomEntry_Unfocused(object sender, FocusEventArgs e)
        {
            if (Device.RuntimePlatform.Equals(Device.Android))
            {
                // Collapses the spacer, undoing the height set in CustomEntry_Focused.
                AdditionalSpaceBoxView.HeightRequest = 0;
            }
        }
    }
}
