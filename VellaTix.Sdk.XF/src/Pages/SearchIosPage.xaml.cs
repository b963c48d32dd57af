/*
 * Drives the iOS search screen: the constructor binds the page to a SearchViewModel from the
 * dependency lookup and hooks its search-updated callback. The query constructor seeds the model's
 * query. The text handler switches between input and placeholder font sizes and reloads query
 * history when the text is cleared. On appearing, the search bar takes focus only when no query is
 * set.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using VellaTix.Sdk.XF.Controls;
using VellaTix.Sdk.Portable.Extensions;
using VellaTix.Sdk.XF.Pages;
using VellaTix.Sdk.XF.ViewModels;
using VellaTix.Sdk.XF.Extensions;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.XF.DordenorGridViewControl;

namespace VellaTix.Sdk.XF.Pages
{
    public partial class SearchIosPage : BaseSearchPage, IRemoveCastFromNavigation
    {
        readonly SearchViewModel searchViewModel;
        private const int placeholderFontSize = 15;
        private const int intputTextFontSize = 17;

        public SearchIosPage()
        {
            InitializeComponent();

            AnalyticsPageName = "Search screen";
            searchViewModel = this.GetDependency<SearchViewModel>();
            BindingContext = searchViewModel;
            var deviceConfig = this.GetDependency<IDeviceConfig>();
            searchViewModel.OnSearchUpdated = async () =>
            {
                if (deviceConfig.ShowSearchTagsInWrapModel)
                {
                    // The ?. makes this comparison false when PageLiveData is null, so the scroll
                    // runs only with two or more items.
                    if (searchViewModel.Model.PageLiveData?.Items.Count > 1)
                    {
                        //This delay is needed to avoid glitch
                        //from second to first when setting opacity
                        await Task.Delay(150);
                        // Scrolling to index 1 and then back to 0 without animation leaves the
                        // grid at its first item.
                        DordenorGridView.ScrollToItemWithIndex(1, false);
                        DordenorGridView.ScrollToItemWithIndex(0, false);
                    }
                }
            };

            On<iOS>().SetUseSafeArea(true);
        }

        /// <summary>
        /// Chains to the parameterless constructor, so searchViewModel exists before Query is
        /// written.
        /// </summary>
        public SearchIosPage(string query) : this()
        {
            searchViewModel.Model.Query = query;
        }

        void LiveSearchBar_TextChanged(object sender, TextChangedEventArgs e)
        {
            searchBar.FontSize = intputTextFontSize;
            // The font is reset to the placeholder size only when text goes from non-blank to
            // blank with an empty model query, for example clearing "abc" to "".
            if (e.OldTextValue == null && e.NewTextValue == null)
                return;
            if (string.IsNullOrWhiteSpace(e.NewTextValue) && !string.IsNullOrWhiteSpace(e.OldTextValue) && string.IsNullOrEmpty(searchViewModel.Model.Query))
            {
                searchBar.FontSize = placeholderFontSize;
                Task.Run(() => searchViewModel.GetQueryHistoryAsync()).ExecuteTask();
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            if (string.IsNullOrWhiteSpace(searchViewModel.Model.Query))
            {
                searchBar.Focus();
            }
        }
    }
}
