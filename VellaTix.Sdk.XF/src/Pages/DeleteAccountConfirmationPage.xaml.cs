/*
 * Sets up a page that loads its XAML layout, takes a controller from the dependency lookup as its
 * binding source, and turns off iOS safe-area insets.
 */
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.Xaml;
using VellaTix.Sdk;
using VellaTix.Sdk.XF.Controllers;
using VellaTix.Sdk.XF.Controls;
using VellaTix.Sdk.XF.Extensions;
using PlatformConfigurationPage = Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page;

namespace VellaTix.Sdk.XF.Pages
{
    [XamlFilePath("Pages/DeleteAccountConfirmationPage.xaml")]
    public partial class DeleteAccountConfirmationPage : BaseContentPage, IRemoveCastFromNavigation
    {
        #region PrivateFields

        double additionalBottomSpaceHeight = 0;

        #endregion

        public DeleteAccountConfirmationPage()
        {
            InitializeComponent();

            var controller = this.GetDependency<DeleteAccountConfirmationController>();
            // Bindings declared in the XAML read from this controller once it is set.
            BindingContext = controller;

            // With the safe area off, iOS content can extend under the status bar and home
            // indicator.
            PlatformConfigurationPage.SetUseSafeArea(On<iOS>(), false);
        }
    }
}
