/*
 * Sets up the iOS search page's search bar: the XAML controls load first, then bindings and the
 * cancel and unfocus handlers are attached.
 */
using VellaTix.Sdk.XF.Controls.Common;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Pages
{
	public partial class SearchIosPage : BaseSearchPage, IRemoveCastFromNavigation
	{
		public SearchIosPage()
		{
			InitializeComponent();

			searchBar.SetBinding(SearchBar.SearchCommandProperty, "SearchCommand");
			// TwoWay keeps the typed text and the bound Model.Query in sync in both directions.
			searchBar.SetBinding(SearchBar.TextProperty, "Model.Query", BindingMode.TwoWay);

			searchBar.CancelButtonPressed += OnResetSearchBar;
			searchBar.Unfocused += OnUnfocused;
		}
	}
}
