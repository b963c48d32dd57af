/*
 * Builds the account-deletion page from its XAML, binds it to a controller resolved through
 * GetDependency, and turns off the iOS safe-area inset.
 */
using VellaTix.Sdk.XF.Controllers;
using VellaTix.Sdk.XF.MarkupExtensions;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;

namespace VellaTix.Sdk.XF.Pages
{
    public partial class DeleteAccountPage : BaseContentPage, IRemoveCastFromNavigation
    {
        public DeleteAccountPage()
        {
            InitializeComponent();

            var controller = GetDependency<DeleteAccountController>();
            // The XAML bindings on this page resolve against this controller.
            BindingContext = controller;
            On<iOS>().SetUseSafeArea(false);
        }
    }
}
