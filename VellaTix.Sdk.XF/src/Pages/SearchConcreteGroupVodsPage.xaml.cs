/*
 * Builds a page for one search group by loading its XAML, getting a controller, passing it the
 * navigation model and binding to it, with iOS safe-area padding turned off.
 */
using VellaTix.Sdk.XF.Controllers;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Pages
{
    public partial class SearchConcreteGroupVodsPage : BaseContentPage
	{
		public SearchConcreteGroupVodsPage (Abstractions.LiveData.SearchCarouselLiveData navigationModel)
        {
			InitializeComponent ();
            AnalyticsPageName = "Search concrete group screen | " + navigationModel.HeaderText;
            var controller = GetDependency<SearchConcreteGroupController>();
            // The model is passed before the binding context is set, so bindings read the
            // controller only after it has the model.
            controller.SetParameter(navigationModel);
            BindingContext = controller;
            On<Xamarin.Forms.PlatformConfiguration.iOS>().SetUseSafeArea(false);
        }
    }
}
