/*
 * Shows a page for changing one user detail, a nickname or a postal code: it names the page for
 * analytics by that type, gets a controller, sets its type, then binds the page to it.
 */
using Beltetec.XF.Controllers;
using Beltetec.XF.Models;
using VellaTix.Sdk.XF.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Beltetec.XF.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UserInfoChangePage : BaseContentPage, IRemoveCastFromNavigation
    {
        private readonly UserInfoChangeController controller;

        public UserInfoChangePage(UserAdditionalInformationType informationType)
        {
            InitializeComponent();

            // Any type other than NickName is reported as the postal code page.
            AnalyticsPageName = informationType == UserAdditionalInformationType.NickName
                ? "User nick change page"
                : "User postal code change page";

            controller = GetDependency<UserInfoChangeController>();
            // The type is set before the binding so the controller already knows it when the page
            // binds.
            controller.InformationType = informationType;

            BindingContext = controller;
        }
    }
}
