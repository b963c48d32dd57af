/*
 * Drives a VOD tile list page. On each appearance it decides whether to rebuild its sort and
 * filter models and reload tiles, then refreshes the play buttons. It forces a reload when geo
 * product restrictions are enabled and the user state reports the "Vods" region data as outdated.
 * Tiles are fetched through the VOD service using the page parameters. While the page is shown
 * with geo restrictions on, a region-change subscription triggers reloads, and OnDisappearing
 * disposes it.
 */
using Dordenor.Belberel.Tiles.Messages;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Data;
using VellaTix.Sdk.Portable.Models.Filters;
using VellaTix.Sdk.XF.Extensions;
using VellaTix.Sdk.XF.Models;
using VellaTix.Sdk.XF.Services;
using Dordenor.IpRestriction.Contract.Messages;
using Dordenor.Video.Contracts.Messages;
using Xamarin.Forms;
using IRegionManager = VellaTix.Sdk.Abstractions.Services.IRegionManager;

namespace VellaTix.Sdk.XF.Controllers
{
    public class VodsController : BaseVodsController<VodsModel>, IAppearingAsync, IDisappearing
    {
        /// <summary>
        /// Page keys that keep the current loaded state when the user comes back from them; the
        /// list includes the configured default asset page key, which is read once in the
        /// constructor.
        /// </summary>
        private readonly string[] dontResetFilterPages;
        private readonly IPageTrackerService pageTrackerService;
        private readonly IRegionManager regionManager;
        private IDisposable regionUpdateSubscription;

        public VodsController(
            IAnalyticsService analyticsService,
            IContinueContentsManager continueContentsManager,
            INavigationService navigationService,
            IPermissionService permissionService,
            IPlayerManagerService playerManagerService,
            IPageTrackerService pageTrackerService,
            IStringsService stringsService,
            ITilesApiConnector tilesApiConnector,
            IUserManager userManager,
            IVodService vodService,
            IRegionManager regionManager,
            IConfigurationContainer<TalladexSdkConfiguration> configurationContainer,
            IUserStateManager userStateManager,
            Portable.Services.IWatchingAssetManager watchingAssetManager
        )
            : base(
                analyticsService, continueContentsManager, navigationService, permissionService, playerManagerService,
                stringsService, tilesApiConnector, userManager, vodService, configurationContainer, userStateManager, watchingAssetManager
            )
        {
            this.pageTrackerService = pageTrackerService;
            this.regionManager = regionManager;

            dontResetFilterPages = new[]
            {
                "FilterSelect", "SortSelect", this.configurationContainer.Configuration.DefaultAssetPageKey, "Search", "Settings", "SettingsMasterDetail", "Login", "Register"
            };
        }

        public async Task OnAppearingAsync()
        {
            // The 150 ms delay applies only when the page has loaded before; a first load waits 0
            // ms.
            await Task.Delay(IsLoaded ? 150 : 0).ConfigureAwait(false);
            // When the user comes back from any other page, IsLoaded becomes true only if both the
            // category filter and the sort are at index 0. A null model or a non-zero index makes
            // it false, which forces the rebuild below.
            if (!dontResetFilterPages.Contains(pageTrackerService.PreviousPageKey))
            {
                IsLoaded = Model.CategoryFilterModel?.SelectedIndex == 0 && Model.SortModel?.SelectedIndex == 0;
            }

            var shouldReloadData = configurationContainer.Configuration.IsGeoProductRestrictionsEnabled &&
                                   userStateManager.HasOutdatedDataRelatedWithRegion("Vods");

            if (!IsLoaded || shouldReloadData)
            {
                // The "recommended-vod-asset" layout takes the poster-cell row limit from the
                // resources; every other layout takes the photo-cell limit.
                var maxItemsInRow = Model.Parameters.LayoutKind == "recommended-vod-asset"
                    ? Application.Current.Resources.TryGetResource<OnIdiom<int>>("MaxPosterCellsInRow")
                    : Application.Current.Resources.TryGetResource<OnIdiom<int>>("MaxPhotoCellsInRow");

                Model.MaxItemsPerRow = maxItemsInRow;

                // The sort model is rebuilt first, then the filter model, then the data loads;
                // shouldReloadData is passed on to LoadDataAsync.
                InitSortModel();
                await InitFilterModelAsync().ConfigureAwait(false);

                await LoadDataAsync(shouldReloadData).ConfigureAwait(false);
            }

            await UpdatePlayButtonsAsync().ConfigureAwait(false);

            if (configurationContainer.Configuration.IsGeoProductRestrictionsEnabled)
            {
                // A new subscription is stored on every appearance while the flag is on, replacing
                // the field's previous value; OnDisappearing is what releases it.
                regionUpdateSubscription = regionManager.WhenRegionChanged.Subscribe(OnRegionUpdated);
            }
        }

        public void OnDisappearing()
        {
            if (configurationContainer.Configuration.IsGeoProductRestrictionsEnabled)
            {
                // Disposal checks the same flag that guards subscribing, and the null-conditional
                // covers a disappearance before any subscription was made.
                regionUpdateSubscription?.Dispose();
            }
        }

        protected override async Task<List<IBaseTileModel>> GetTilesAsync(List<string> andCategoryCodenames,
            List<SortInfo> sortInfo)
        {
            // ShowPurchasedVods falls back to false when unset, and the OR collection codenames
            // become a list, or stay null when there are none.
            return await vodService.GetVodsAsync(
                Model.Parameters.LayoutKind,
                PaginationModel,
                Model.Parameters.ShowPurchasedVods ?? false,
                Model.Parameters.ProductType,
                sortInfo,
                null,
                andCategoryCodenames,
                this.orCollectionCodenames?.ToList(),
                Model.Parameters.ProductCodename).ConfigureAwait(false);
        }

        /// <summary>
        /// The region dictionary is not used; every region change forces LoadDataAsync(true).
        /// </summary>
        private async void OnRegionUpdated(Dictionary<string, RegionResult> currentRegions)
        {
            await LoadDataAsync(true).ConfigureAwait(false);
        }
    }
}
