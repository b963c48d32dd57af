/*
 * Initializes the page, sets its analytics name, and binds it to a SystemController from
 * GetDependency.
 */
using VellaTix.Sdk.XF.Controllers;

namespace VellaTix.Sdk.XF.Pages
{
    public partial class SystemIosPage
    {
        public SystemIosPage()
        {
            InitializeComponent();
            AnalyticsPageName = "System screen";
            // XAML bindings without an explicit source resolve against this controller, not the
            // page.
            BindingContext = this.GetDependency<SystemController>();
        }
    }
}
