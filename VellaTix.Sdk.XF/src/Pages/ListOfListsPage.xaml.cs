/*
 * Shows a Xamarin.Forms list-of-lists page for one main-view codename, binding it to a view model
 * set up with that codename, and lets callers scroll its grid back to the first item.
 */
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Models.PageParameters;
using VellaTix.Sdk.XF.ViewModels;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Pages {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ListOfListsPage : BaseTemplatedPage, IScrollContentToTop {
        public ListOfListsPage(MainViewParameters pageParameters) : base(pageParameters) {
            AnalyticsPageName = $"ListOfLists ({pageParameters.MainViewCodename})";
            ListOfListsViewModel listOfListsViewModel = GetDependency<ListOfListsViewModel>();
            // The codename is set and the view model bound before InitializeComponent, so the
            // bindings the XAML creates already see the configured view model.
            listOfListsViewModel.SetParameter(pageParameters.MainViewCodename);
            BindingContext = listOfListsViewModel;
            InitializeComponent();
        }

        /// <summary>
        /// Null when there is no definition or data, or when its parameters are not
        /// MainViewParameters.
        /// </summary>
        public MainViewParameters MainPageParameters => PageDefinition?.Data?.Parameters as MainViewParameters;

        protected override IViewDefinition GetPageDefinition(BaseViewParameters viewParameters) {
            if (viewParameters is MainViewParameters mainPageParameters) {
                // Picks the first definition matching both ViewKey and codename, or null if none
                // matches.
                return viewsConfigurationManager.Value.ViewsDefinitions.FirstOrDefault(pd =>
                    pd.Data.Parameters is MainViewParameters parameters && parameters.ViewKey == mainPageParameters.ViewKey &&
                    parameters.MainViewCodename == mainPageParameters.MainViewCodename);
            }

            return base.GetPageDefinition(viewParameters);
        }

        public void ScrollContentToTop() {
            MainPageGridView.ScrollToItemWithIndex(0, true);
        }
    }
}
