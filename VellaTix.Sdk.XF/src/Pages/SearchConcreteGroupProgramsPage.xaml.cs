/*
 * Builds the page for one search carousel group by passing the navigation model to a resolved
 * controller, which becomes the page's binding context.
 */
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.XF.Controllers;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;

namespace VellaTix.Sdk.XF.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SearchConcreteGroupProgramsPage
    {
        public SearchConcreteGroupProgramsPage(SearchCarouselLiveData navigationModel)
        {
            this.InitializeComponent();
            AnalyticsPageName = "Search concrete group screen | " + navigationModel.HeaderText;

            var controller = this.GetDependency<SearchConcreteGroupController>();
            controller.SetParameter(navigationModel);

            // The controller receives its parameter before this assignment, so bindings first
            // evaluate against a populated controller.
            BindingContext = controller;
            // On iOS, content is laid out edge to edge rather than inset to the safe area.
            On<iOS>().SetUseSafeArea(false);
        }
    }
}
