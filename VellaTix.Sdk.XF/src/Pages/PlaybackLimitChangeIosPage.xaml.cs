/*
 * Shows a page bound to a playback limit change controller obtained from GetDependency, and gives
 * it a name for analytics.
 */
using VellaTix.Sdk.XF.Controllers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PlaybackLimitChangeIosPage : BaseContentPage
    {
        public PlaybackLimitChangeIosPage()
        {
            var controller = GetDependency<PlaybackLimitChangeController>();
            // Assigned before InitializeComponent so bindings created while loading the XAML find
            // the controller at once.
            BindingContext = controller;
            InitializeComponent();
            AnalyticsPageName = "Playback limit change screen";
        }
    }
}
