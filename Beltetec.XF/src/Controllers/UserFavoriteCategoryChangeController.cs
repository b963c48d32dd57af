/*
 * Drives a page that picks the user's favorite genre. On first appearing it fetches genre
 * categories, sorts them by name and fills two lists in the same order: Model.Items with names for
 * Android and Model.IosItems with selectable rows for other platforms, each headed by a
 * placeholder entry that means no choice. It then preselects the saved genre. Saving reads the
 * selection from the list the platform uses and writes its codename as the User_Favorite_Category
 * attribute. It then reloads the profile, broadcasts a settings-update message and goes back
 * unless the master-detail settings page is enabled. genresWithCodename links codenames and names
 * across these steps.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Beltetec.XF.Models;
using Dordenor.Belberel.Tiles.Denormalization;
using Dordenor.Belberel.Tiles.Messages;
using Dordenor.Video.Contracts.Messages;
using GetCategoriesArgs = Dordenor.Belberel.Tiles.Messages.GetCategoriesArgs;
using SetUserAttributesArgs = VellaTix.Sdk.Abstractions.Contracts.Messages.SetUserAttributesArgs;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.XF.Controllers;
using VellaTix.Sdk.XF.Extensions;
using VellaTix.Sdk.XF.Services;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Beltetec.XF.Controllers
{
	public class UserFavoriteCategoryChangeController : BaseController<UserInfoSelectChangeModel>, IAppearingAsync
	{
		/// <summary>
		/// A callback that runs after the category lists are filled and before the saved selection
		/// is applied. Assigning the same delegate again raises no change notification.
		/// </summary>
		public Action DataLoaded {
			get => action;
			set {
				if (Equals(action, value))
					return;
				action = value;
				OnPropertyChanged();
			}
		}

		private readonly IStringsService stringsService;
		private readonly IKeyboardService keyboardService;
		private readonly IBelberelUserApiService belberelUserApiService;
		private readonly IUserManager userManager;
		private readonly ITilesApiService tilesApiService;
		private readonly IResponseHandler responseHandler;
		private readonly INavigationService navigationService;
		private readonly bool isMasterDetailSettingsPageEnabled;

		private bool isLoaded;
		private string DefaultField => stringsService.Format("sdk.select");
		/// <summary>
		/// Maps codename to name for the sorted categories. It stays null until the load callback
		/// runs, and ToDictionary throws if two categories share a codename.
		/// </summary>
		private Dictionary<string, string> genresWithCodename;
		/// <summary>
		/// Blocks a second save, such as from a double tap, while one is still running. It is
		/// cleared in finally whatever the outcome.
		/// </summary>
		private bool isSavingData;
		private Action action;

		public UserFavoriteCategoryChangeController(IStringsService stringsService, IKeyboardService keyboardService,
			IBelberelUserApiService belberelUserApiService, IUserManager userManager, ITilesApiService tilesApiService,
			IResponseHandler responseHandler, INavigationService navigationService)
		{
			this.stringsService = stringsService;
			this.keyboardService = keyboardService;
			this.belberelUserApiService = belberelUserApiService;
			this.userManager = userManager;
			this.tilesApiService = tilesApiService;
			this.responseHandler = responseHandler;
			this.navigationService = navigationService;

			isMasterDetailSettingsPageEnabled =
				Application.Current.Resources.TryGetResource<bool>("IsMasterDetailSettingsPageEnabled");

			SetCommands();
			// Empty collections give the bindings something to show before categories load. Items
			// is replaced later, while IosItems is filled in place.
			Model.Items = new ThreadSafeObservableCollection<string>();
			Model.IosItems = new ObservableCollection<IosItem>();
			Model.Title = this.stringsService.Format("sdk.changeUserFavoriteCategory");
		}

		public ICommand SaveChangesCommand { get; private set; }

		protected override void SetCommands()
		{
			base.SetCommands();
			SaveChangesCommand = new Command(async () => { await SaveChangesActionAsync(); });
		}

		/// <summary>
		/// Keeps a single choice among the rows by clearing the currently selected row before
		/// marking the tapped one.
		/// </summary>
		private void ItemTapped(IosItem item)
		{
			var selectedItem = Model.IosItems.FirstOrDefault(x => x.IsSelected);
			if (selectedItem != null) selectedItem.IsSelected = false;
			item.IsSelected = true;
		}

		private async Task SaveChangesActionAsync()
		{
			if (isSavingData)
				return;

			isSavingData = true;

			keyboardService.HideKeyboard();

			var value = string.Empty;

			// On Android the picker index points into Model.Items. Index 0 is the placeholder and
			// gives an empty value; any other index maps back from name to codename. For example,
			// with Items [Select, Action, Drama], index 2 finds Drama and stores its codename.
			// With no selection the value stays empty.
			if (Device.RuntimePlatform == Device.Android)
			{
				if (Model.SelectedIndex != null)
				{
					var genre = Model.Items[(int)Model.SelectedIndex];
					var codeNameValue = genresWithCodename.FirstOrDefault(x => x.Value == genre);

					value = Model.SelectedIndex == 0 ? string.Empty : codeNameValue.Key;
				}
			}
			else
			{
				// The rows' placeholder already carries an empty CodeName, so choosing it and
				// choosing nothing both store an empty value.
				var selectedItem = Model.IosItems.FirstOrDefault(x => x.IsSelected);
				if (selectedItem == null)
					value = string.Empty;
				else
					value = selectedItem.CodeName;
			}

			try
			{
				// The profile is reloaded after the write so that readers of UserProfile see the
				// new value. Any failure here is only written to debug output, and the page stays
				// open.
				await SendChangesAsync("User_Favorite_Category", value).ConfigureAwait(false);
				await userManager.GetUserProfileAsync().ConfigureAwait(false);
				MessagingCenter.Instance.Send(this, "BeltetecUpdateAdditionalSetting");

				if (!isMasterDetailSettingsPageEnabled)
					await navigationService.GoBackAsync();
			}
			catch (Exception e)
			{
				System.Diagnostics.Debug.WriteLine(e);
			}
			finally
			{
				isSavingData = false;
			}
		}

		private async Task SendChangesAsync(string attribute, string value)
		{
			await belberelUserApiService.SetUserAttributesAsync(new SetUserAttributesArgs {
				Attributes = new Dictionary<string, object> {{attribute, value}}
			});
		}

		public async Task OnAppearingAsync()
		{
			if (isLoaded)
				return;

			// isLoaded is set only at the end of the callback given to HandleAsync, so if that
			// callback does not run or throws, the next appearing loads again.
			await LoadCategoryList().ConfigureAwait(false);
		}

		private async Task LoadCategoryList()
		{
			// Requests genre categories for vod tiles within the vods collection.
			var response = await tilesApiService.GetCategoriesAsync(new GetCategoriesArgs {
				CategoryTypes = new List<string> {"genre"},
				TileTypes = new List<string> {"vod"},
				OrCollectionCodenames = new List<string> {"vods"}
			}).ConfigureAwait(false);

			await responseHandler.HandleAsync(response, async () => {
				var categories = response.ApiResponse.Categories;

				genresWithCodename = categories.OrderBy(x => x.Name).ToDictionary(x => x.Codename, x => x.Name);
				var categoriesList = genresWithCodename.Values.ToList();
				Model.Items = new ThreadSafeObservableCollection<string>(categoriesList);

				// The placeholder at index 0 shifts every genre by one. Both lists get the same
				// order, so a single index picks the same entry in each.
				Model.Items.Insert(0, DefaultField);

				var iosItems = genresWithCodename.Select(x => new IosItem() {
					Value = x.Value,
					CodeName = x.Key,
					ItemTapped = new Command<IosItem>(ItemTapped)
				}).ToList();
				iosItems.Insert(0, new IosItem() {
					Value = DefaultField,
					CodeName = string.Empty,
					ItemTapped = new Command<IosItem>(ItemTapped)
				});

				// IosItems is bound to the UI and the awaits above used ConfigureAwait(false), so
				// the rows are added on the main thread.
				await MainThread.InvokeOnMainThreadAsync(() =>
				{
					foreach (var item in iosItems) {
						Model.IosItems.Add(item);
					}
				});

				DataLoaded?.Invoke();
				PrepareViewAfterDataLoaded();
				isLoaded = true;
			}, null, null);
		}

		private void PrepareViewAfterDataLoaded()
		{
			// Turns the saved codename into a name and then into an index in Items, which matches
			// IosItems because both lists share the same order. For example, the Drama codename
			// with Items [Select, Action, Drama] gives index 2. An unknown codename gives a null
			// name and index -1, which leaves nothing selected. A missing or empty value selects
			// the placeholder at index 0.
			if (userManager.UserProfile.Attributes.TryGetValue("User_Favorite_Category", out var preference))
			{
				if (preference as string is string favoriteGenreCodename && !string.IsNullOrEmpty(favoriteGenreCodename))
				{
					genresWithCodename.TryGetValue(favoriteGenreCodename, out var genreName);
					var genreIndex = Model.Items.IndexOf(genreName);

					if (genreIndex == -1)
						return;

					Model.SelectedIndex = genreIndex;
					Model.IosItems[genreIndex].IsSelected = true;
					return;
				}
			}

			Model.SelectedIndex = 0;
			Model.IosItems[0].IsSelected = true;
		}
	}
}
