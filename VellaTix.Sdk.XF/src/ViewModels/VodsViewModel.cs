/*
 * Drives a filtered, sorted and paged list of VOD and series tiles. On appearing it decides
 * whether to rebuild the sort and filter models and reload, going by the page it came from, the
 * current selections and any outdated region data. When geo restrictions are enabled it also
 * reloads on region changes between appearing and disappearing. Tiles are fetched through the live
 * data repository into a page live data record in the Realm database, and LoadDataAsync skips
 * fetching whenever that record already holds tiles.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Repositories.LiveData;
using VellaTix.Sdk.XF.Models;
using VellaTix.Sdk.XF.Services;
using VellaTix.Sdk.XF.Pages;
using VellaTix.Sdk.Abstractions.Definitions;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Portable.RealmDb;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Portable.Repositories;
using Xamarin.Essentials;
using Realms;
using VellaTix.Sdk.Portable.Extensions;
using VellaTix.Sdk.Portable.Utils;
using System.Reactive.Linq;
using System.Runtime.CompilerServices;

namespace VellaTix.Sdk.XF.ViewModels
{
    public class VodsViewModel : BaseVodsViewModel<VodsModel>, Controllers.IAppearingAsync, Controllers.IDisappearing
    {
        private readonly IPageTrackerService pageTrackerService;
        private readonly IRegionManager regionManager;
        private readonly IRatingService ratingService;
        private readonly IAlertService alertService;

        /// <summary>
        /// Keys of the pages from which returning keeps the current load state, including the
        /// default asset page key taken from configuration.
        /// </summary>
        private readonly string[] dontResetFilterPages;

        /// <summary>
        /// Subscribed in OnAppearingAsync and disposed in OnDisappearing, both only when geo
        /// product restrictions are enabled.
        /// </summary>
        private IDisposable regionUpdateSubscription;

        public VodsViewModel(
            IRatingService ratingService,
            IAlertService alertService,
            IAnalyticsService analyticsService,
            INavigationService navigationService,
            IPageTrackerService pageTrackerService,
            IStringsService stringsService,
            IUserManager userManager,
            ILiveDataRepository liveDataRepository,
            IRegionManager regionManager,
            IUnpublishedTilesManager unpublishedTilesManager,
            IConfigurationContainer<Portable.Data.TalladexSdkConfiguration> configurationContainer,
            IUserStateManager userStateManager,
            ILiveDataDb liveDataDb,
            ITokenManager tokenManager,
            ITilesDtoRepository tilesDtoRepository,
            IDevicePlatform devicePlatform,
            IDayFormatService dayFormatService)
        :
            base(analyticsService, navigationService, stringsService, userManager, liveDataRepository, configurationContainer, userStateManager, liveDataDb, tokenManager, tilesDtoRepository, devicePlatform, unpublishedTilesManager, dayFormatService)
        {
            this.pageTrackerService = pageTrackerService;
            this.regionManager = regionManager;
            this.ratingService = ratingService;
            this.alertService = alertService;
            this.dontResetFilterPages = new string[] { "FilterSelect", "SortSelect", this.configurationContainer.Configuration.DefaultAssetPageKey, "Search", "Settings", "SettingsMasterDetail", "Login", "Register" };
        }

        public async Task OnAppearingAsync()
        {
            await Task.Delay(IsLoaded ? 150 : 0).ConfigureAwait(false);

            // Arriving from any page outside the list, IsLoaded stays true only while both the
            // category filter and the sort sit at index 0, and a null model counts as not loaded.
            // Example: arriving from a page not in the list with sort index 2 sets IsLoaded to
            // false and forces a reload.
            if (!this.dontResetFilterPages.Contains(this.pageTrackerService.PreviousPageKey))
            {
                this.IsLoaded = this.Model.CategoryFilterModel?.SelectedIndex == 0 && this.Model.SortModel?.SelectedIndex == 0;
            }

            // The region check counts only when geo product restrictions are enabled. Outdated
            // region data for "Vods" then forces a reload even when the page is already loaded.
            var geoLocationError = configurationContainer.Configuration.IsGeoProductRestrictionsEnabled && userStateManager.HasOutdatedDataRelatedWithRegion("Vods");

            if (!this.IsLoaded || geoLocationError)
            {
                // Items per row come from app resources: the poster count for the recommended
                // layout and the photo count otherwise.
                var itemsPerRow = Model.Parameters.LayoutKind == "recommended-vod-asset"
                    ? Xamarin.Forms.Application.Current.Resources.GetResourceOrDefault<int>("CollectionPosterItemsPerRow")
                    : Xamarin.Forms.Application.Current.Resources.GetResourceOrDefault<int>("CollectionPhotoItemsPerRow");

                this.Model.MaxItemsPerRow = itemsPerRow;

                // Sort and filter models are rebuilt before the forced reload runs.
                this.InitSortModel();
                await this.InitFilterModelAsync().ConfigureAwait(false);
                await this.LoadDataAsync(true).ConfigureAwait(false);
            }

            if (this.configurationContainer.Configuration.IsGeoProductRestrictionsEnabled)
            {
                this.regionUpdateSubscription = this.regionManager.WhenRegionChanged.Subscribe(this.OnRegionUpdated);
            }

            await ratingService.ShowRatingDialog(false);
        }

        public void OnDisappearing()
        {
            // Filter models are dropped only when the page now shown is a list-of-lists page. A
            // null category model then reads as not loaded in the appearing check.
            if (this.navigationService.CurrentPage is ListOfListsPage)
            {
                this.Model.CategoryFilterModel = null;
                this.Model.SubcategoryFilterModel = null;
                this.Model.IsCategoryFilterVisible = false;
                this.Model.IsSubcategoryFilterVisible = false;
            }

            if (this.configurationContainer.Configuration.IsGeoProductRestrictionsEnabled)
            {
                // Disposal uses the same condition as the subscription in OnAppearingAsync.
                this.regionUpdateSubscription?.Dispose();
            }
        }

        public override async Task LoadDataAsync(bool forceReload = false)
        {
            // The live data pair is disposed at the end of the block, before the base load is
            // awaited.
            using (var liveDataPair = this.GetLiveData())
            {
                var (realm, pageLiveData) = liveDataPair;

                if (pageLiveData is null)
                {
                    return;
                }

                if (forceReload)
                {
                    // A forced reload clears the stored tiles inside a write transaction. Any
                    // tiles left over mean the stored list is shown as it is and no fetch happens.
                    realm.Write(() => pageLiveData.Tiles.Clear());
                }

                if (pageLiveData.Tiles.Any())
                {
                    return;
                }
            }

            // Reached only when the record exists and has no tiles.
            await base.LoadDataAsync(forceReload);
        }

        protected override Task<IList<BaseTileArgs>> GetTilesAsync(List<string> andCategoryCodenames,
            List<SortInfo> sortInfo)
        {
            // A product codename, when given, becomes a one-item OR filter; a null or empty
            // codename leaves that filter unset.
            var orProductCodenames = string.IsNullOrEmpty(this.Model.Parameters.ProductCodename)
                ? null
                : new List<string> {this.Model.Parameters.ProductCodename};

            // Paging uses the model's limit and next page, and purchased-only defaults to false
            // when unset. Only "vod" and "ser" tile types are requested.
            var filterArgs = new FilterTilesV2Args
            {
                AndCategoryCodenames = andCategoryCodenames,
                IsPurchased = this.Model.Parameters.ShowPurchasedVods ?? false,
                Limit = this.PaginationModel.Limit,
                OrCollectionCodenames = this.orCollectionCodenames?.ToList(),
                OrProductCodenames = orProductCodenames,
                Page = this.PaginationModel.NextPage,
                ProductType = this.Model.Parameters.ProductType.ToVideoProductType(),
                Sort = sortInfo.ToTilesSort(),
                TileTypes = new List<string> { "vod", "ser" },
            };

            return this.liveDataRepository.SyncFilterTilesAsync(filterArgs, this.PaginationModel);
        }

        protected override void UpdatePageLiveDate(IList<BaseTileArgs> tilesIds, bool forceReload)
        {
            using (var liveDataPair = this.GetLiveData())
            {
                var (realm, liveData) = liveDataPair;

                if (liveData is null)
                {
                    return;
                }

                // The fetched args are looked up in the same Realm and listed before the write
                // transaction starts.
                var tiles = realm.FindMany<AssetLiveData>(tilesIds).ToList();

                realm.Write(() =>
                {
                    // The pagination is copied into the record, the list is cleared on a forced
                    // reload, and the new tiles are appended. Without a forced reload, each
                    // fetched page is therefore added after the tiles already stored.
                    liveData.Pagination = new PaginationModel(this.PaginationModel);

                    if (forceReload)
                    {
                        liveData.Tiles.Clear();
                    }

                    liveData.Tiles.AddRange(tiles);
                });

                // A changed filter names another stored record (its id follows the parameters):
                // the page shows the one just filled.
                this.Model.LiveData = liveData;
            }
        }

        private async void OnRegionUpdated(Dictionary<string, RegionResult> currentRegions)
        {
            // Every region change forces a full reload. Because the handler is async void, the
            // subscription does not wait for that reload to finish.
            await this.LoadDataAsync(true).ConfigureAwait(false);
        }
    }
}
