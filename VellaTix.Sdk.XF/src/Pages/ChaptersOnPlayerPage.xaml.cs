/*
 * Shows a popup page whose chapters view model is resolved, given the constructor's parameter and
 * bound, with the iOS home indicator set to auto-hide.
 */
using VellaTix.Sdk.XF.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;
using Page = Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page;

namespace VellaTix.Sdk.XF.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ChaptersOnPlayerPage : BasePopupPage
    {
        public ChaptersOnPlayerPage(object parameter)
        {
            InitializeComponent();
            AnalyticsPageName = "Chaters on player screen";
            var viewModel = GetDependency<ChaptersOnPlayerViewModel>();
            // Set before BindingContext, so bindings first evaluate against a view model that
            // already holds the parameter.
            viewModel.SetParameter(parameter);
            BindingContext = viewModel;
            On<iOS>().SetPrefersHomeIndicatorAutoHidden(true);
        }
    }
}
