/*
 * Adds five profile-editing cells (nickname, billing name, city, favourite category, postal code)
 * to the standard settings list and keeps their second-line values in step with the user profile.
 * UpdateSettingsCells inserts the cells after the logout cell and loads genre categories so a
 * favourite-category codename can be shown by name. It then fills the values and subscribes to
 * messages from four change controllers, each of which triggers a refresh. Each cell's command
 * opens an edit page, either through the detail-page callback in master-detail mode or through
 * named navigation. Dispose removes the subscriptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Beltetec.XF.Controllers;
using Beltetec.XF.Models;
using Beltetec.XF.Pages;
using VellaTix.Contracts.Messages;
using Dordenor.Belberel.Tiles.Denormalization;
using Dordenor.Belberel.Tiles.Messages;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.XF.Infrastructure;
using VellaTix.Sdk.XF.Pages;
using VellaTix.Sdk.XF.Services;
using VellaTix.Sdk.XF.Tiles.Models;
using Xamarin.Forms;
using Xamarin.Essentials;
using VellaTix.Sdk.XF.Extensions;


namespace Beltetec.XF.Services.Implementations {
    public class CustomSettingsService : ICustomSettingsService, IDisposable
    {
        private readonly IStringsService stringsService;
        private readonly INavigationService navigationService;
        private readonly IUserManager userManager;
        private readonly ITilesApiService tilesApiService;
        private readonly IResponseHandler responseHandler;

        /// <summary>
        /// Genre categories from the tiles API. This stays null until the callback passed to
        /// HandleAsync assigns it, and while it is null no favourite-category name is shown.
        /// </summary>
        private List<TileCategory> tileCategories;
        /// <summary>
        /// Callback from the last UpdateSettingsCells call, used by the edit commands to show a
        /// page in the detail area.
        /// </summary>
        private Action<BaseContentPage> setDetailPageAction;
        private bool isDisposed;
        /// <summary>
        /// Read once in the constructor from the application resources, so the commands' branch is
        /// fixed for the service's lifetime.
        /// </summary>
        private bool isMasterDetailSettingsPageEnabled;

        private ICommand EditCity { get; set; }
        private ICommand EditName { get; set; }
        private ICommand EditNickName { get; set; }
        private ICommand EditPostalCode { get; set; }
        private ICommand EditFavouriteCategory { get; set; }

        /// <summary>
        /// Holds only the cells this service inserted, so UpdateValueInCell never touches the
        /// standard cells. The capacity of 5 matches the five cells added per call.
        /// </summary>
        private readonly List<SettingsCellModel> additionalCells = new List<SettingsCellModel>(5);

        public CustomSettingsService(IStringsService stringsService,
            INavigationService navigationService,
            IUserManager userManager,
            ITilesApiService tilesApiService,
            IResponseHandler responseHandler)
        {
            this.stringsService = stringsService;
            this.navigationService = navigationService;
            this.userManager = userManager;
            this.tilesApiService = tilesApiService;
            this.responseHandler = responseHandler;

            isMasterDetailSettingsPageEnabled = Application.Current.Resources.TryGetResource<bool>("IsMasterDetailSettingsPageEnabled");
            // Commands are created here, before any detail-page callback exists. In master-detail
            // mode every command except EditNickName calls setDetailPageAction without a null
            // check, so UpdateSettingsCells must have run first.
            SetCommands();
        }

        public async Task UpdateSettingsCells(ThreadSafeObservableCollection<SettingsCellModel> standardCellsModels, Action<BaseContentPage> setDetailPage)
        {
            setDetailPageAction = setDetailPage;

            // The lifted int? addition stays null when no logout cell exists, and ?? then appends
            // at the end. With the logout cell at index 3, insertion starts at 4.
            var currentIndex = GetCellIndex(SettingsCellName.LogoutButton, standardCellsModels) + 1 ?? standardCellsModels.Count;

            var userNameCell = new SettingsCellModel(SettingsCellName.NickName)
            {
                FirstLineText = stringsService.Format("sdk.userDisplayName"),
                Command = EditNickName
            };

            additionalCells.Add(userNameCell);
            // Post-increment keeps the five cells contiguous and in this order right after the
            // logout cell; the last insert needs no increment.
            standardCellsModels.Insert(currentIndex++, userNameCell);

            var userOfficialNameCell = new SettingsCellModel(SettingsCellName.Name)
            {
                FirstLineText = stringsService.Format("sdk.billingName"),
                Command = EditName
            };

            additionalCells.Add(userOfficialNameCell);
            standardCellsModels.Insert(currentIndex++, userOfficialNameCell);

            var cityCell = new SettingsCellModel(SettingsCellName.City)
            {
                FirstLineText = stringsService.Format("sdk.billingCity"),
                Command = EditCity
            };

            additionalCells.Add(cityCell);
            standardCellsModels.Insert(currentIndex++, cityCell);

            var favouriteCategoryCell = new SettingsCellModel(SettingsCellName.FavouriteCategory)
            {
                FirstLineText = stringsService.Format("sdk.favouriteCategory"),
                Command = EditFavouriteCategory
            };

            additionalCells.Add(favouriteCategoryCell);
            standardCellsModels.Insert(currentIndex++, favouriteCategoryCell);

            var postalCodeCell = new SettingsCellModel(SettingsCellName.PostalCode)
            {
                FirstLineText = stringsService.Format("sdk.billingPostalCode"),
                Command = EditPostalCode
            };

            additionalCells.Add(postalCodeCell);
            standardCellsModels.Insert(currentIndex, postalCodeCell);

            // Categories must be loaded before values are filled so the favourite-category
            // codename can be matched to a name. After ConfigureAwait(false) the rest may run off
            // the UI thread, which is why UpdateValueInCell marshals to the main thread.
            await LoadCategoriesAsync().ConfigureAwait(false);

            UpdateCellsValues();

            // All four controller types publish the same message name. Any of them triggers a
            // refresh of all five values from the current profile.
            MessagingCenter.Instance.Subscribe<UserCityChangeController>(this, "BeltetecUpdateAdditionalSetting",
                @event => UpdateCellsValues());
            MessagingCenter.Instance.Subscribe<UserFavoriteCategoryChangeController>(this, "BeltetecUpdateAdditionalSetting",
                @event => UpdateCellsValues());
            MessagingCenter.Instance.Subscribe<UserInfoChangeController>(this, "BeltetecUpdateAdditionalSetting",
                @event => UpdateCellsValues());
            MessagingCenter.Instance.Subscribe<UserNameChangeController>(this, "BeltetecUpdateAdditionalSetting",
                @event => UpdateCellsValues());
        }

        /// <summary>
        /// Reads userManager.UserProfile afresh on each call and writes each value to its matching
        /// additional cell.
        /// </summary>
        private void UpdateCellsValues()
        {
            var userProfile = userManager.UserProfile;

            var name = userProfile.FirstName;
            var lastName = userProfile.LastName;
            var nickName = userProfile.DisplayName;

            var city = GetInfoFromAttribute("User_City");
            var postalCode = GetInfoFromAttribute("User_Postal_Code");
            var favoriteCategory = GetInfoFromAttribute("User_Favorite_Category");

            // Matches the stored codename against the loaded categories. A missing attribute
            // (empty string), an unknown codename or unloaded categories each leave the cell text
            // null.
            var categoryTile = tileCategories?.FirstOrDefault(x => x.Codename == favoriteCategory);

            UpdateValueInCell(SettingsCellName.FavouriteCategory, categoryTile?.Name);
            UpdateValueInCell(SettingsCellName.NickName, nickName);
            // Plain concatenation: FirstName "Ana" with a null LastName gives "Ana ", and two
            // empty names give a single space.
            UpdateValueInCell(SettingsCellName.Name, name + " " + lastName);
            UpdateValueInCell(SettingsCellName.City, city);
            UpdateValueInCell(SettingsCellName.PostalCode, postalCode);
        }

        private async Task LoadCategoriesAsync()
        {
            // Asks for genre categories of VOD tiles that belong to the "vods" collection.
            var response = await tilesApiService.GetCategoriesAsync(new GetCategoriesArgs
            {
                CategoryTypes = new List<string> { "genre" },
                TileTypes = new List<string> { "vod" },
                OrCollectionCodenames = new List<string> { "vods" }
            }).ConfigureAwait(false);

            // tileCategories is assigned only when the response handler runs this callback;
            // otherwise it keeps its previous value.
            await responseHandler.HandleAsync(response, () =>
            {
                var data = response.ApiResponse;
                tileCategories = data.Categories.ToList();
            });
        }

        /// <summary>
        /// Returns the profile attribute as a string, or string.Empty when the key is absent.
        /// </summary>
        private string GetInfoFromAttribute(string attribute)
        {
            var isCateneAttributeValue = userManager.UserProfile.Attributes.TryGetValue(attribute, out var userAttribute);

            return isCateneAttributeValue ? (string)userAttribute : string.Empty;
        }

        private void UpdateValueInCell(SettingsCellName cellName, string value)
        {
            // Finds the first inserted cell with that name; nothing happens if UpdateSettingsCells
            // has not added it yet.
            var cell = additionalCells.FirstOrDefault(x => x.SettingsCellName == cellName);
            if (cell != null)
            {
                // The property change is posted to the main thread because callers may be running
                // on a background thread after ConfigureAwait(false).
                MainThread.BeginInvokeOnMainThread(() => cell.SecondLineText = value);
            }
        }

        private void SetCommands()
        {
            EditNickName = new Command(() =>
            {
                // In master-detail mode the edit page goes into the detail area through the stored
                // callback. Otherwise it is opened by route name and the navigation task is
                // discarded, so the command returns without waiting.
                if (isMasterDetailSettingsPageEnabled)
                {
                    setDetailPageAction?.Invoke(new UserInfoChangePage(UserAdditionalInformationType.NickName));
                    return;
                }

                _ = navigationService.NavigationPages.NavigateToAsync("UserInfoChange", UserAdditionalInformationType.NickName);
            });

            EditPostalCode = new Command(() =>
            {
                if (isMasterDetailSettingsPageEnabled)
                {
                    setDetailPageAction.Invoke(new UserInfoChangePage(UserAdditionalInformationType.PostalCode));
                    return;
                }

                _ = navigationService.NavigationPages.NavigateToAsync("UserInfoChange", UserAdditionalInformationType.PostalCode);
            });

            EditCity = new Command(() =>
            {
                if (isMasterDetailSettingsPageEnabled)
                {
                    // Any platform other than iOS gets the Android variant of the city page.
                    if (Device.RuntimePlatform == Device.iOS)
                    {
                        setDetailPageAction.Invoke(new UserCityChangeIosPage());
                        return;
                    }

                    setDetailPageAction.Invoke(new UserCityChangeAndroidPage());
                    return;
                }

                _ = navigationService.NavigationPages.NavigateToAsync("UserCityChange");
            });

            EditName = new Command(() =>
            {
                if (isMasterDetailSettingsPageEnabled)
                {
                    setDetailPageAction.Invoke(new UserNameChangePage());
                    return;
                }

                _ = navigationService.NavigationPages.NavigateToAsync("UserNameChange");
            });

            EditFavouriteCategory = new Command(() =>
            {
                if (isMasterDetailSettingsPageEnabled)
                {
                    if (Device.RuntimePlatform == Device.iOS)
                    {
                        setDetailPageAction.Invoke(new UserFavoriteCategoryChangeIosPage());
                        return;
                    }

                    setDetailPageAction.Invoke(new UserFavoriteCategoryChangeAndroidPage());
                    return;
                }

                _ = navigationService.NavigationPages.NavigateToAsync("UserFavoriteCategoryChange");
            });
        }

        private int? GetCellIndex(SettingsCellName settingsCellName, ThreadSafeObservableCollection<SettingsCellModel> standardCellsModels)
        {
            var cell = standardCellsModels.FirstOrDefault(s => s.SettingsCellName == settingsCellName);
            return cell == null ? (int?)null : standardCellsModels.IndexOf(cell);
        }

        private void Dispose(bool disposing)
        {
            // This guard turns repeated Dispose calls into no-ops.
            if (isDisposed)
            {
                return;
            }

            // Removes the four subscriptions made in UpdateSettingsCells, so the message callbacks
            // stop refreshing cells after disposal.
            if (disposing)
            {
                MessagingCenter.Instance.Unsubscribe<UserCityChangeController>(this, "BeltetecUpdateAdditionalSetting");
                MessagingCenter.Instance.Unsubscribe<UserInfoChangeController>(this, "BeltetecUpdateAdditionalSetting");
                MessagingCenter.Instance.Unsubscribe<UserFavoriteCategoryChangeController>(this, "BeltetecUpdateAdditionalSetting");
                MessagingCenter.Instance.Unsubscribe<UserNameChangeController>(this, "BeltetecUpdateAdditionalSetting");
            }

            isDisposed = true;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
