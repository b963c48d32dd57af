/*
 * Search page bound to a SearchViewModel obtained through GetDependency, optionally seeded with a
 * starting query. Clearing the search bar reloads query history, tapping a past query hands it to
 * the view model's command, and the bar gets focus on appearing when no query is set.
 */
using System.Threading.Tasks;
using VellaTix.Sdk.Portable.Extensions;
using VellaTix.Sdk.XF.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Pages
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class SearchAndroidPage : BaseSearchPage, IRemoveCastFromNavigation
	{
		#region Variables

		private readonly SearchViewModel searchViewModel;

		#endregion

		#region Contructors

		public SearchAndroidPage()
		{
			InitializeComponent();

			AnalyticsPageName = "Search screen";

			this.searchViewModel = this.GetDependency<SearchViewModel>();
			this.BindingContext = this.searchViewModel;
		}

		public SearchAndroidPage(string query) : this()
		{
			// The chained this() constructor runs first, so searchViewModel already exists here.
			this.searchViewModel.Model.Query = query;
		}

		#endregion

		#region Events

		private void LiveSearchBar_TextChanged(object sender, TextChangedEventArgs e)
		{
			if (e.OldTextValue == null && e.NewTextValue == null)
				return;

			// History reloads only when non-blank text becomes blank and Model.Query is empty,
			// e.g. "ab" to "" with an empty Query.
			if (string.IsNullOrWhiteSpace(e.NewTextValue) && !string.IsNullOrWhiteSpace(e.OldTextValue) && string.IsNullOrEmpty(this.searchViewModel.Model.Query))
			{
				// Started on a thread-pool task and passed to ExecuteTask instead of awaited, so
				// the handler returns at once.
				Task.Run(() => this.searchViewModel.GetQueryHistoryAsync()).ExecuteTask();
			}
		}

		/// <summary>
		/// A tapped past query is searched again (the view model's LastSearchQueryClickCommand).
		/// </summary>
		private void OnLastSearchQueryTapped(object sender, ItemTappedEventArgs e)
		{
			if (this.searchViewModel.LastSearchQueryClickCommand?.CanExecute(e.Item) == true)
				this.searchViewModel.LastSearchQueryClickCommand.Execute(e.Item);
		}

		#endregion

		#region Overrides   

		protected override void OnAppearing()
		{
			base.OnAppearing();

			// A page opened with a query keeps the bar unfocused.
			if (string.IsNullOrWhiteSpace(this.searchViewModel.Model.Query)) 
				this.searchBar.Focus();
		}

		#endregion
	}
}
