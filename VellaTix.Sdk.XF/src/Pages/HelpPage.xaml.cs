/*
 * Sets up the help page by loading its XAML layout, naming it for analytics, and binding it to a
 * resolved HelpController.
 */
using VellaTix.Sdk.Portable.Extensions;
using VellaTix.Sdk.XF.Controllers;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Pages
{
    public partial class HelpPage : BaseContentPage
    {
        public HelpPage()
        {
            this.InitializeComponent();
            this.AnalyticsPageName = "Help screen";

            var controller = this.GetDependency<HelpController>();
            // The page's XAML bindings resolve against this controller.
            this.BindingContext = controller;
        }
    }
}
