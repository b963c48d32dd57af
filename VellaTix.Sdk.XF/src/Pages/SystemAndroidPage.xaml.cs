/*
 * Loads the system screen's XAML layout, labels it for analytics and binds it to a
 * SystemController obtained through GetDependency.
 */
using VellaTix.Sdk.XF.Controllers;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Pages
{
    public partial class SystemAndroidPage : BaseContentPage
    {
        public SystemAndroidPage()
        {
            InitializeComponent();
            AnalyticsPageName = "System screen";
            BindingContext = GetDependency<SystemController>();
        }
    }
}
