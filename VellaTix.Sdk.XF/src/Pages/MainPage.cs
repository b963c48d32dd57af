/*
 * Builds a page bound to a ListOfListsViewModel for one main-view codename, which the constructor
 * passes to the view model before binding it and loading the XAML. Its page definition is found by
 * matching both view key and codename, with other parameter types left to the base lookup.
 * Scrolling to top jumps the grid to its first item.
 */
using System.Linq;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Models.PageParameters;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.XF.Extensions;
using VellaTix.Sdk.XF.DordenorGridViewControl;
using VellaTix.Sdk.XF.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Pages
{
    public partial class MainPage : BaseTemplatedPage, IScrollContentToTop
    {
        public MainPage(MainViewParameters pageParameters) : base(pageParameters)
        {
            AnalyticsPageName = $"ListOfLists ({pageParameters.MainViewCodename})";

            var ml = GetDependency<ListOfListsViewModel>();
            ml.SetParameter(pageParameters.MainViewCodename);
            BindingContext = ml;

            InitializeComponent();
        }

        /// <summary>
        /// Yields null if the definition, its data or its parameters are missing, or if the
        /// parameters are not MainViewParameters.
        /// </summary>
        public MainViewParameters MainPageParameters => PageDefinition?.Data?.Parameters as MainViewParameters;

        protected override IViewDefinition GetPageDefinition(BaseViewParameters viewParameters)
        {
            if (viewParameters is MainViewParameters mainPageParameters)
            {
                // Returns null when no definition matches both fields; with duplicates, the first
                // match in list order wins.
                return viewsConfigurationManager.Value.ViewsDefinitions.FirstOrDefault(pd =>
                    pd.Data.Parameters is MainViewParameters mpp &&
                    mpp.ViewKey == mainPageParameters.ViewKey &&
                    mpp.MainViewCodename == mainPageParameters.MainViewCodename);
            }

            return base.GetPageDefinition(viewParameters);
        }

        public void ScrollContentToTop()
        {
            MainPageGridView.ScrollToItemWithIndex(0, true);
        }
    }
}
