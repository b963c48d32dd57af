/*
 * Sets up the More page by getting a MorePageController, passing it the page definition, binding
 * the page to it, adding a default icon and then loading the XAML.
 */
using VellaTix.Sdk.XF.Controllers;
using VellaTix.Sdk.XF.DordenorGridViewControl;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Pages
{
    public partial class MorePage : BaseTemplatedPage
    {
        public MorePage () : base("More")
        {
            AnalyticsPageName = "More screen";
            var viewController = GetDependency<MorePageController>();
            viewController.SetParameter(PageDefinition);
            BindingContext = viewController;

            // The font icon, at size 24, is used only when no icon is set yet.
            if (IconImageSource == null) IconImageSource = GetFontImageSource("FontIconMenu", 24);

            InitializeComponent();
        }
    }
}
