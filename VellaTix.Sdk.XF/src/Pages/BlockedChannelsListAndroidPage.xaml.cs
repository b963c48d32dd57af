/*
 * Builds the blocked-channels list page, binds it to its controller and names it for analytics.
 */
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Pages
{
    public partial class BlockedChannelsListAndroidPage : BaseContentPage
    {
        public BlockedChannelsListAndroidPage()
        {
            // Set before InitializeComponent so XAML bindings find their source when loaded.
            BindingContext = GetDependency<Controllers.BlockedChannelsListController>();

            InitializeComponent();

            AnalyticsPageName = "Blocked channels list screen";
        }
    }
}
