/*
 * Builds the page from its compiled XAML, sets its AnalyticsPageName, and binds it to a
 * UserNameChangeController obtained through GetDependency.
 */
using VellaTix.Sdk.XF.Pages;
using System.Diagnostics.CodeAnalysis;
using VellaTix.Sdk.XF.MarkupExtensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Beltetec.XF.Converter;

using Beltetec.XF.Controllers;

namespace Beltetec.XF.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UserNameChangePage : BaseContentPage, IRemoveCastFromNavigation
    {
        private readonly UserNameChangeController controller;

        public UserNameChangePage()
        {
            InitializeComponent();

            AnalyticsPageName = "User name change page";

            controller = GetDependency<UserNameChangeController>();
            // Set after InitializeComponent, so the bindings declared in the XAML resolve against
            // this controller.
            BindingContext = controller;
        }
    }
}
