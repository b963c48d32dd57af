/*
 * Builds and maintains a "now on TV" screen model: one item list holding a recommendations row,
 * the now-on-TV channel tiles (optionally split into favourite and other channels) and, for
 * signed-out users, a banner panorama. On appearing it either reloads everything (first load, a
 * changed adult-content user state, or favourites flagged as changed) or only refreshes
 * permissions and icons. A load starts three background requests as task-backed observables whose
 * subscriptions fill the model as each result arrives. Two single-slot semaphores guard the item
 * list and the recommendations root, and methods needing both take the now-on-TV one first. Region
 * changes, player asset changes and the updater command re-run the status refreshes, and a
 * disposed flag stops work in flight.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Reactive.Threading.Tasks;
using System.Threading;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Abstractions.Tiles;
using VellaTix.Sdk.Portable.Data;
using VellaTix.Sdk.Portable.Models;
using VellaTix.Sdk.Portable.Models.Tiles;
using VellaTix.Sdk.Portable.Services;
using VellaTix.Sdk.Portable.Services.Implementations;
using VellaTix.Sdk.Portable.Utils;
using VellaTix.Sdk.XF.Models;
using VellaTix.Sdk.XF.Services;
using VellaTix.Sdk.XF.Tiles.Models;
using Dordenor.IpRestriction.Contract.Messages;
using Xamarin.Forms;
using System.Runtime.CompilerServices;

#endregion

namespace VellaTix.Sdk.XF.Controllers
{
    public class NowOnTvController : BaseController<NowOnTvModel>, IAppearingAsync
    {
        #region Fields and Properties

        private readonly IBannersService bannersService;

        private readonly IDayFormatService dayFormatService;

        private readonly TalladexSdkConfiguration configuration;

        private readonly IPlayerManagerServiceXf playerManagerService;

        private readonly INowOnTvTilesService nowOnTvTilesService;

        private readonly IPermissionService permissionService;

        private readonly IRecommendationService recommendationService;

        /// <summary>
        /// Guards recommendationsRoot and its RecommendedAssets. Several methods take it on a
        /// worker thread and release it inside a main-thread callback, so the holder is not always
        /// the method that waited.
        /// </summary>
        private readonly SemaphoreSlim recommendationsSemaphore = new SemaphoreSlim(1, 1);

        private readonly ISettingsManager settingsManager;

        private readonly IStringsService stringsService;

        /// <summary>
        /// Guards Model.Items. It is not reentrant, so a holder must release it before calling any
        /// method that waits on it again.
        /// </summary>
        private readonly SemaphoreSlim nowOnTvSemaphore = new SemaphoreSlim(1, 1);

        private readonly ITileModelFactory tileModelFactory;

        private readonly IUserManager userManager;

        private readonly IRegionManager regionManager;

        private readonly IUserStateManager userStateManager;

        private readonly INetworkPvrRecordingsManager networkPvrRecordingsManager;

        /// <summary>
        /// Channel whose current programme feeds the last-watched recommendation. It comes from the
        /// "LastChannelId" profile attribute or from player updates; null means no such
        /// recommendation is built.
        /// </summary>
        private int? lastWatchedChannelId;

        /// <summary>
        /// Codename of the asset the player is on; UpdateIconsVisibilityAsync marks the tile whose
        /// first asset has this codename as watched.
        /// </summary>
        private string playingAssetCodename;

        /// <summary>
        /// Set by the FavoritesUpdated message and cleared only once now-on-TV tiles have been
        /// filled, so the next appearing forces a full reload until then.
        /// </summary>
        private bool haveFavoritesChanged;

        /// <summary>
        /// Recreated by every ResetModelAsync and always the first item added to the fresh list.
        /// </summary>
        private TalladexRecommendationRootTileModel recommendationsRoot;

        /// <summary>
        /// Recreated with each reset but only inserted into the list once FillBanners receives at
        /// least one banner.
        /// </summary>
        private BannersRootTileModel bannersRoot;

        /// <summary>
        /// Once true, methods return early and skip semaphore releases, because Dispose has already
        /// disposed both semaphores.
        /// </summary>
        private bool disposed;

        #region RegionUpdates

        private IDisposable regionUpdateSubscription;
        private IDisposable playerAssetUpdateSubscription;

        #endregion

        #endregion

        public NowOnTvController(
            IBannersService bannersService,
            IDayFormatService dayFormatService,
            IPlayerManagerServiceXf playerManagerService,
            INowOnTvTilesService nowOnTvTilesService,
            IPermissionService permissionService,
            IRecommendationService recommendationService,
            ISettingsManager settingsManager,
            IStringsService stringsService,
            ITileModelFactory tileModelFactory,
            IUserManager userManager,
            IRegionManager regionManager,
            IUserStateManager userStateManager,
            IConfigurationContainer<TalladexSdkConfiguration> configurationContainer,
            INetworkPvrRecordingsManager networkPvrRecordingsManager)
        {
            this.bannersService = bannersService;
            this.dayFormatService = dayFormatService;
            this.playerManagerService = playerManagerService;
            this.nowOnTvTilesService = nowOnTvTilesService;
            this.permissionService = permissionService;
            this.recommendationService = recommendationService;
            this.regionManager = regionManager;
            this.settingsManager = settingsManager;
            this.stringsService = stringsService;
            this.tileModelFactory = tileModelFactory;
            this.userManager = userManager;
            this.userStateManager = userStateManager;
            configuration = configurationContainer.Configuration;
            this.networkPvrRecordingsManager = networkPvrRecordingsManager;

            // Subscribing here means region and player events are handled even before the screen
            // first appears.
            regionUpdateSubscription = this.regionManager.WhenRegionChanged.Subscribe(OnRegionUpdatedAsync);
            playerAssetUpdateSubscription = this.playerManagerService.PlayerAssetUpdated.Subscribe(OnPlayerAssetUpdated);

            // When PlayerScopeIsLife is set, the current player asset is read up front so the
            // first icon pass can mark the playing tile.
            if (this.playerManagerService.PlayerScopeIsLife)
            {
                IPlayerModelUpdater player = this.playerManagerService.Resolve<IPlayerModelUpdater>();
                playingAssetCodename = player.Model.AssetDetails?.Codename;
            }

            SetCommands();
            // The message only sets a flag; the actual reload waits for the next OnAppearingAsync.
            // Dispose removes this subscription.
            MessagingCenter.Subscribe<ChannelController>(this, "FavoritesUpdated", _ => { haveFavoritesChanged = true; });
        }

        #region IAppearing

        private Action scrollToTopAction;

        /// <summary>
        /// Set by the view; FillBanners invokes it after putting the banner row at index 0. A
        /// change notification is raised only when the delegate actually differs.
        /// </summary>
        public Action ScrollToTop
        {
            get => scrollToTopAction;
            set
            {
                if (Equals(scrollToTopAction, value))
                {
					return;
                }

                scrollToTopAction = value; 
				OnPropertyChanged(nameof(ScrollToTop));
            }
        }

        public async Task OnAppearingAsync()
        {
            // Read before the delay so the state change is seen as it was at appearing; the same
            // key is marked updated only after the full reload path has finished.
            bool hasUserStateChanged = userStateManager.HasUserStateChanged("adult-content-now-on-tv");
            // Waits 150 ms only when returning to an already loaded screen; a first appearance
            // proceeds immediately.
            await Task.Delay(IsLoaded ? 150 : 0);

            if (!IsLoaded || hasUserStateChanged || haveFavoritesChanged)
            {
                // LoadDataAsync returns once the model is reset and the subscriptions are wired,
                // so this wait does not cover the tiles themselves, which are filled later by the
                // observable callbacks.
                IList<Task> tasks = new List<Task>(2) { Task.Run(async () => await LoadDataAsync(hasUserStateChanged)) };

                // Network PVR recordings are fetched alongside only when both the SDK
                // configuration and the user profile enable them.
                if (configuration.IsNetworkPvrEnabled && userManager.UserProfile.NpvrEnabled)
                {
                    tasks.Add(Task.Run(async () => await networkPvrRecordingsManager.GetRecordingsDataAsync(null, false)));
                }

                await Task.WhenAll(tasks);
                userStateManager.UpdateUserState("adult-content-now-on-tv");
            }
            else
            {
                // Light path: both permission passes run together, and icons are recomputed only
                // after both have completed.
                await Task.WhenAll(UpdateRecomendedAssetsStatusAsync(), UpdateNowOnTvAssetsStatusAsync());
                await UpdateIconsVisibilityAsync();
            }
        }

        #endregion

        #region Commands

        protected override void SetCommands()
        {
            // The command maps to an async void method that does nothing until IsLoaded is true.
            UpdaterCommand = new Command(UpdateProgressAsync);
        }

        #endregion

        #region Listeners

        private async void OnRegionUpdatedAsync(Dictionary<string, RegionResult> currentRegions)
        {
            // A region change can alter what may be played, so both lists have their permissions
            // re-checked without reloading data.
            await Task.WhenAll(UpdateRecomendedAssetsStatusAsync(), UpdateNowOnTvAssetsStatusAsync());
        }

        #endregion

        #region Data

        /// <summary>
        /// Holds both locks while the list is swapped, so no fill or status pass writes into the
        /// old collection mid-replacement. The fresh list starts with the recommendations root
        /// only; banners start visible for signed-out users but are added later.
        /// </summary>
        private async Task ResetModelAsync()
        {
            if (disposed)
            {
                return;
            }

            await nowOnTvSemaphore.WaitAsync();
            await recommendationsSemaphore.WaitAsync();

            Model.Items = new ThreadSafeObservableCollection<IBaseTileModel>();

            recommendationsRoot = new TalladexRecommendationRootTileModel
            {
                MobileLayoutKind = "recommendations-container"
            };

            bannersRoot = new BannersRootTileModel
            {
                MobileLayoutKind = "banners-panorama-container",
                AreBannersVisible = !userManager.IsLoggedIn
            };

            Model.Items.Add(recommendationsRoot);
            // If disposal happened during the waits, the method returns without releasing, since
            // the semaphores are already disposed.
            if (disposed)
            {
                return;
            }

            recommendationsSemaphore.Release();
            nowOnTvSemaphore.Release();
        }

        private async Task LoadDataAsync(bool forceChannelReload)
        {
            // Paired with FinishDataLoad in the now-on-TV subscription below, so loading ends when
            // channel tiles arrive, not when banners or recommendations do.
            StartDataLoad(true);
            await ResetModelAsync();

            // The channel is re-read from the profile only on the first load or when the
            // adult-content state forced a reload.
            if (!lastWatchedChannelId.HasValue || forceChannelReload)
            {
                lastWatchedChannelId = GetLastWatchedChannelId();
            }

            IObservable<IEnumerable<IBannerTileModel>> bannersObservable = null;
            // Banners are requested only for signed-out users, matching the initial
            // AreBannersVisible value set in ResetModelAsync.
            if (!userManager.IsLoggedIn)
            {
                bannersObservable = Task.Run(() => bannersService.GetBannersAsync("nowontv-mobile", "BannerPanorama"))
                                        .ToObservable();
            }

            // Task.Run starts the request at once; an observable made from a task replays that
            // task's single result to every subscriber, so the Concat and the Subscribe calls
            // below do not repeat the request.
            IObservable<IEnumerable<IEpgAssetPermissionModel>> nowOnTvObservable = Task.Run(() => nowOnTvTilesService.GetNowOnTvTilesAsync<NowOnTvTileModel>("now-on-tv", forceChannelReload))
                                                                                       .ToObservable();

            // Maps each asset kind key to the tile layout used for it; the updater path uses a
            // different vod layout.
            Dictionary<string, string> layoutMap = new Dictionary<string, string>
            {
                ["prg"] = "recommended-epg-on-now-on-tv",
                ["vod"] = "recommended-vod-on-now-on-tv"
            };

            string toplistCodename = settingsManager.GetSetting<string>("VellaTix.Tiles.RecommendedToplistCodename");
            IObservable<IEnumerable<IBaseTileModel>> recommendedObservable =
                Task.Run(() => recommendationService.GetRecommendationTilesAsync(toplistCodename, layoutMap)).ToObservable();

            IObservable<IEnumerable<IBaseTileModel>> model = nowOnTvObservable.Concat(recommendedObservable);

            if (bannersObservable != null)
            {
                model = model.Concat(bannersObservable);
                // Banners are applied as soon as they arrive, independent of the other two
                // requests.
                bannersObservable.Subscribe(banners => { FillBanners(banners); });
            }

            // The async lambda is not awaited by the subscription, so recommendations and
            // now-on-TV tiles may fill in either order.
            recommendedObservable.Subscribe(async recommendations => { await FillRecommendationsAsync(recommendations); });
            nowOnTvObservable.Subscribe(async nowOnTvTiles =>
            {
                // Order of the now-on-TV completion: order by favourites, append to the list, copy
                // play flags onto matching recommendations, then mark the screen loaded.
                IEnumerable<IBaseTileModel> item = OrderTilesByFavorites(nowOnTvTiles);

                await FillNowOnTvAsync(item);

                await UpdateRecomendedAssetStatusFromNowOnTvAsync();

                // Cleared only here, so if this callback never runs the next appearing reloads
                // again.
                haveFavoritesChanged = false;
                IsLoaded = true;
                FinishDataLoad();
            });
        }

        /// <summary>
        /// Example: signed in with favourite channels A and B and other channel C, the result is
        /// [favourites label, A, B, other-channels label, C]. When signed out or without
        /// favourites, the input is returned unchanged. A missing group comes back from the lookup
        /// as an empty sequence, so Any() decides.
        /// </summary>
        private IEnumerable<IBaseTileModel> OrderTilesByFavorites(IEnumerable<IEpgAssetPermissionModel> nowOnTvTiles)
        {
            ILookup<NowOnTvTileType, IEpgAssetPermissionModel> favoriteTiles = nowOnTvTilesService.GroupTilesByFavorite(nowOnTvTiles);
            IEnumerable<IEpgAssetPermissionModel> favoritesTiles = favoriteTiles[NowOnTvTileType.Favorite];

            if (!userManager.IsLoggedIn || favoritesTiles?.Any() != true)
            {
                return nowOnTvTiles;
            }

            List<IBaseTileModel> model = new List<IBaseTileModel>
            {
                new NowOnTvLabelModel
                {
                    // Both section labels share this layout kind and differ only in their
                    // localized text.
                    MobileLayoutKind = "now-on-tv-favourites-label",
                    LabelString = stringsService.Format("sdk.favouriteChannels")
                }
            };
            model.AddRange(favoritesTiles);

            if (favoriteTiles[NowOnTvTileType.Other]?.Any() == true)
            {
                string otherLabel = "sdk.otherChannels";
                IEnumerable<IEpgAssetPermissionModel> otherChannels = favoriteTiles[NowOnTvTileType.Other];

                model.Add(new NowOnTvLabelModel
                {
                    MobileLayoutKind = "now-on-tv-favourites-label",
                    LabelString = stringsService.Format(otherLabel)
                });
                model.AddRange(otherChannels);
            }

            return model;
        }

        /// <summary>
        /// Takes the item-list lock on the calling thread and releases it on the main thread once
        /// the tiles are appended. The last-watched lookup after the BeginInvokeOnMainThread call
        /// runs without waiting for that callback.
        /// </summary>
        private async Task FillNowOnTvAsync(IEnumerable<IBaseTileModel> nowOnTvTiles)
        {
            if (disposed)
            {
                return;
            }

            await nowOnTvSemaphore.WaitAsync();

            Device.BeginInvokeOnMainThread(async () =>
            {
                // On disposal the lock is intentionally not released, since the semaphore is gone.
                if (disposed)
                {
                    return;
                }

                foreach (IBaseTileModel nowOnTvTile in nowOnTvTiles)
                {
                    Model.Items.Add(nowOnTvTile);
                }

                // Released before the status and icon passes because both wait on this same lock
                // and would otherwise never start.
                nowOnTvSemaphore.Release();

                await UpdateNowOnTvAssetsStatusAsync();
                await UpdateIconsVisibilityAsync();
            });

            if (!lastWatchedChannelId.HasValue)
            {
                return;
            }

            // Only channel tiles count here; the favourite and other-channel labels are skipped by
            // the cast.
            NowOnTvTileModel lastWatchedTile = nowOnTvTiles.Select(t => t as NowOnTvTileModel)
                                                           .Where(t => t != null)
                                                           .FirstOrDefault(t => t.ChannelId == lastWatchedChannelId);

            if (lastWatchedTile == null)
            {
                return;
            }

            TileIdTypePair lastWatchedTileInfo = new TileIdTypePair(lastWatchedTile, "recommended-epg-on-now-on-tv");
            // The last-watched recommendation is built only for signed-in users.
            if (userManager.IsLoggedIn)
            {
                await FillLastWatchedRecommendationAsync(lastWatchedTileInfo);
            }
        }

        /// <summary>
        /// Drops stale recommendations, keeps a leading last-watched entry, then swaps in a new
        /// collection on the main thread. Null input returns before any lock is taken.
        /// </summary>
        private async Task FillRecommendationsAsync(IEnumerable<IBaseTileModel> recommendations)
        {
            if (recommendations == null || disposed)
            {
                return;
            }

            DateTimeOffset now = ServerTime.Now;
            // && binds before ||. Example: at 20:00 on day D, a tile that stopped at 18:00 on D is
            // kept only if catch-up is enabled; one that stopped on D-1 is dropped unless it is
            // PPV; a tile stopping at 21:00 is always kept.
            List<RecommendationTileModel> recommendedAssets = recommendations.OfType<RecommendationTileModel>()
                                                                             .Where(t => t.IsCatchupEnabled && t.Stop.Date >= now.Date ||
                                                                                         t.Stop > now || t.IsPpv)
                                                                             .ToList();

            await recommendationsSemaphore.WaitAsync();

            // The service result has no last-watched entry, so the existing one is carried over to
            // stay first.
            RecommendationTileModel lastWatchedTile = recommendationsRoot.RecommendedAssets?.FirstOrDefault();
            if (lastWatchedTile != null && lastWatchedTile.RecommendationType == RecommendationType.LastWatched)
            {
                recommendedAssets.Insert(0, lastWatchedTile);
            }

            Device.BeginInvokeOnMainThread(async () =>
            {
                if (disposed)
                {
                    return;
                }

                recommendationsRoot.RecommendedAssets = new ThreadSafeObservableCollection<RecommendationTileModel>(recommendedAssets);
                // Released only after the new collection is assigned, so the status pass below
                // sees the replaced list.
                recommendationsSemaphore.Release();

                await UpdateRecomendedAssetsStatusAsync();
            });
        }

        /// <summary>
        /// Builds a single recommendation tile for the last-watched channel and puts it at index 0,
        /// replacing an existing last-watched entry or inserting a new one. Any tile that is not a
        /// RecommendationTileModel is discarded.
        /// </summary>
        private async Task FillLastWatchedRecommendationAsync(TileIdTypePair tileInfo)
        {
            if (disposed)
            {
                return;
            }

            IBaseTileModel tile = (await tileModelFactory.CreateTileModelsAsync(new[] { tileInfo })).FirstOrDefault();
            if (!(tile is RecommendationTileModel recommendedTile))
            {
                return;
            }

            recommendedTile.RecommendationType = RecommendationType.LastWatched;
            // The collection reference is captured under the lock, and the lock is released only
            // inside the main-thread callback after the edit.
            await recommendationsSemaphore.WaitAsync();

            ThreadSafeObservableCollection<RecommendationTileModel> recommendedAssets = recommendationsRoot.RecommendedAssets;

            Device.BeginInvokeOnMainThread(() =>
            {
                if (disposed)
                {
                    return;
                }

                if (recommendedAssets.Count > 0 && recommendedAssets[0].RecommendationType == RecommendationType.LastWatched)
                {
                    recommendedAssets[0] = recommendedTile;
                }
                else
                {
                    recommendedAssets.Insert(0, recommendedTile);
                    // After an insert the root is given a new collection copied from the edited
                    // one, so RecommendedAssets holds a different instance.
                    recommendationsRoot.RecommendedAssets = new ThreadSafeObservableCollection<RecommendationTileModel>(recommendedAssets.ToList());
                }

                if (disposed)
                {
                    return;
                }

                recommendationsSemaphore.Release();
            });
        }

        /// <summary>
        /// Runs on the observable callback thread and uses blocking waits. Banners become visible
        /// only when at least one is present; otherwise the root stays out of the list.
        /// </summary>
        private void FillBanners(IEnumerable<IBannerTileModel> banners)
        {
            IBannerTileModel banner = banners?.FirstOrDefault();
            bannersRoot.AreBannersVisible = banner != null;

            if (bannersRoot.AreBannersVisible)
            {
                bannersRoot.Items = new ThreadSafeObservableCollection<IBannerTileModel>(banners);
                // Width is rounded up to a whole unit, e.g. 320.4 becomes 321.
                bannersRoot.TileWidth = Math.Ceiling(banner.TileWidth);
            }

            // Inserted only once, at the top, under both locks in the usual order, then the view
            // is scrolled up so the new row is seen.
            if (bannersRoot.AreBannersVisible && !Model.Items.Contains(bannersRoot))
            {
                if (disposed)
                {
                    return;
                }

                nowOnTvSemaphore.Wait();
                recommendationsSemaphore.Wait();

                Model.Items.Insert(0, bannersRoot);

                recommendationsSemaphore.Release();
                nowOnTvSemaphore.Release();

                ScrollToTop?.Invoke();
            }
        }

        #region LastWatchedChannel

        /// <summary>
        /// Returns null when the profile, its attributes or the "LastChannelId" entry is missing;
        /// Convert.ToInt32 accepts the stored value as a number or numeric string, e.g. "42"
        /// becomes 42.
        /// </summary>
        private int? GetLastWatchedChannelId()
        {
            int? channelId = null;
			if (userManager.UserProfile?.Attributes != null && userManager.UserProfile.Attributes.TryGetValue("LastChannelId", out object value))
            {
                channelId = Convert.ToInt32(value);
            }

            return channelId;
        }

        /// <summary>
        /// Writes the current channel back to the profile only when the attribute already exists,
        /// then rebuilds the last-watched recommendation from the matching channel tile, if that
        /// channel is on screen.
        /// </summary>
        private async Task UpdateLastWatchedChannelAsync()
        {
            if (!lastWatchedChannelId.HasValue)
            {
                return;
            }

			if (userManager.UserProfile.Attributes.ContainsKey("LastChannelId"))
            {
                userManager.UserProfile.Attributes["LastChannelId"] = lastWatchedChannelId;
            }

            NowOnTvTileModel lastWatchedTile = Model.Items.OfType<NowOnTvTileModel>()
                                                          .FirstOrDefault(t => t.ChannelId == lastWatchedChannelId);

            if (lastWatchedTile == null)
            {
                return;
            }

            TileIdTypePair lastWatchedTileInfo = new TileIdTypePair(lastWatchedTile, "recommended-epg-on-now-on-tv");
            await FillLastWatchedRecommendationAsync(lastWatchedTileInfo);
        }

        #endregion

        #region ProgressUpdate

        /// <summary>
        /// After loading, refreshes now-on-TV progress and banners, refetches recommendations or
        /// rebuilds the last-watched entry as their progress requires, then re-runs the
        /// last-watched, permission and icon passes.
        /// </summary>
        private async void UpdateProgressAsync()
        {
            if (!IsLoaded)
            {
                return;
            }

            Task<IEnumerable<IBaseChannelData>> nowOnTvTask = nowOnTvTilesService.UpdateProgressAsync(Model.Items.OfType<NowOnTvTileModel>());

            IList<Task> tasksList = new List<Task> { nowOnTvTask };

            IEnumerable<BannersRootTileModel> bannersRootModels = Model.Items.OfType<BannersRootTileModel>();
            if (bannersRootModels.Any())
            {
                bannersService.UpdateBanners(bannersRootModels.ElementAt(0).Items);
            }

            ThreadSafeObservableCollection<RecommendationTileModel> recommendedAssets = recommendationsRoot.RecommendedAssets;
            // Returns the recommendations whose progress calls for a refresh; their
            // RecommendationType decides which refresh runs.
            IEnumerable<IRecommendationBaseModel> recommendedAssetsUpdatables = recommendationService.UpdateProgress(recommendedAssets);

            if (recommendedAssetsUpdatables.Any())
            {
                bool shouldUpdateRecommendedVod = recommendedAssetsUpdatables.Any(a => a.RecommendationType == RecommendationType.Default);
                bool shouldUpdateLastWatchedRecommendation = recommendedAssetsUpdatables.Any(a => a.RecommendationType == RecommendationType.LastWatched);

                // Unlike LoadDataAsync, vod recommendations refetched here use the small-mix
                // layout.
                Dictionary<string, string> layoutMap = new Dictionary<string, string>
                {
                    ["prg"] = "recommended-epg-on-now-on-tv",
                    ["vod"] = "recommended-vod-asset-small-mix"
                };

                if (shouldUpdateRecommendedVod)
                {
                    tasksList.Add(Task.Run(async () =>
                    {
                        IEnumerable<IBaseTileModel> recommendations = await recommendationService.GetRecommendationTilesAsync(
                            settingsManager.GetSetting<string>("VellaTix.Tiles.RecommendedToplistCodename"), layoutMap);
                        await FillRecommendationsAsync(recommendations);
                    }));
                }

                if (shouldUpdateLastWatchedRecommendation)
                {
                    tasksList.Add(UpdateLastWatchedChannelAsync());
                }
            }

            await Task.WhenAll(tasksList);

            await Task.Run(async () =>
            {
                Task lastWatchedTask = Task.CompletedTask;
                // nowOnTvTask finished in the WhenAll above, so Result does not block here.
                IEnumerable<IBaseChannelData> updatedChannelEvents = nowOnTvTask.Result;
                // When lastWatchedChannelId is null no channel id equals it, so no rebuild is
                // queued.
                if (updatedChannelEvents.Any(c => c.ChannelId == lastWatchedChannelId))
                {
                    lastWatchedTask = UpdateLastWatchedChannelAsync();
                }

                await Task.WhenAll(UpdateRecomendedAssetsStatusAsync(), UpdateNowOnTvAssetsStatusAsync(), lastWatchedTask);
                await UpdateIconsVisibilityAsync();
            });
        }

        /// <summary>
        /// Copies play and permission flags from each now-on-TV tile onto the recommendation with
        /// the same codename, e.g. a recommendation for codename X takes CanPlay, region, package
        /// and blackout flags from the channel tile whose codename is X. Runs under both locks and
        /// does nothing without channel tiles.
        /// </summary>
        private async Task UpdateRecomendedAssetStatusFromNowOnTvAsync()
        {
            if (recommendationsRoot?.RecommendedAssets == null || disposed)
            {
                return;
            }

            await nowOnTvSemaphore.WaitAsync();
            await recommendationsSemaphore.WaitAsync();

            ThreadSafeObservableCollection<RecommendationTileModel> recommendedAssets = recommendationsRoot.RecommendedAssets;
            IEnumerable<NowOnTvTileModel> nowOnTvTiles = Model.Items.OfType<NowOnTvTileModel>();

            if (nowOnTvTiles.Any())
            {
                foreach (RecommendationTileModel item in recommendedAssets)
                {
                    NowOnTvTileModel correspondingTile = nowOnTvTiles.FirstOrDefault(x => x.Codename == item.Codename);
                    if (correspondingTile != null)
                    {
                        item.PlayButtonType = correspondingTile.PlayButtonType;
                        item.CanPlay = correspondingTile.CanPlay;
                        item.IsAllowedInRegion = correspondingTile.IsAllowedInRegion;
                        item.IsAllowedInPackage = correspondingTile.IsAllowedInPackage;
                        item.HasPlayableStream = correspondingTile.HasPlayableStream;
                        item.IsBlackouted = correspondingTile.IsBlackouted;
                    }
                }
            }

            if (disposed)
            {
                return;
            }

            recommendationsSemaphore.Release();
            nowOnTvSemaphore.Release();
        }

        /// <summary>
        /// Recomputes type, progress and day text for every recommendation, then applies
        /// permissions from one batch check. An asset whose codename is absent from the response
        /// keeps its previous permissions.
        /// </summary>
        private async Task UpdateRecomendedAssetsStatusAsync()
        {
            if (recommendationsRoot?.RecommendedAssets == null || disposed)
            {
                return;
            }

            await recommendationsSemaphore.WaitAsync();
            try
            {
                ThreadSafeObservableCollection<RecommendationTileModel> recommendedAssets = recommendationsRoot.RecommendedAssets;

                IDictionary<string, PermissionResponse> assetsPermission =
                    await Task.Run(() => permissionService.CheckUserPermissionAsync(recommendedAssets.OfType<IBaseTileModel>().ToList()));

                foreach (RecommendationTileModel recommendationAsset in recommendedAssets)
                {
                    recommendationAsset.AssetType = EpgUtil.GetAssetType(recommendationAsset.Start, recommendationAsset.Stop);
                    recommendationAsset.ProgressSeconds = EpgUtil.GetProgressValue(recommendationAsset.Start, recommendationAsset.Stop);
                    recommendationAsset.PreChannelDescription = dayFormatService.GetAssetDay(recommendationAsset.Start, recommendationAsset.Stop, 5, false);
                    recommendationAsset.IsPreChannelDescriptionVisible = !string.IsNullOrWhiteSpace(recommendationAsset.PreChannelDescription);

                    if (assetsPermission.TryGetValue(recommendationAsset.Codename, out PermissionResponse permissionResponse))
                    {
                        recommendationAsset.SetPermissions(permissionResponse, userManager.IsLoggedIn);
                    }
                }
            }
            finally
            {
                // The finally block releases the lock even when the permission call throws, unless
                // disposal has already disposed it.
                if (!disposed)
                {
                    recommendationsSemaphore.Release();
                }
            }
        }

        #endregion

        #region PlayAssetsChanged

        /// <summary>
        /// A null asset clears the playing codename, so no tile stays marked watched. The
        /// last-watched channel is updated only after loading, for signed-in users, and only when
        /// the asset belongs to a channel.
        /// </summary>
        private async void OnPlayerAssetUpdated(IPlayAssetModel playAssetModel)
        {
            playingAssetCodename = playAssetModel?.Codename;
            await UpdateIconsVisibilityAsync();

            if (IsLoaded && !string.IsNullOrEmpty(playAssetModel?.ChannelCodename) && userManager.IsLoggedIn)
            {
                lastWatchedChannelId = playAssetModel?.ChannelId;
                await UpdateLastWatchedChannelAsync();
            }
        }

        /// <summary>
        /// Marks the playing channel tile and recalculates every tile's play button under the
        /// item-list lock; an empty playing codename marks no tile.
        /// </summary>
        private async Task UpdateIconsVisibilityAsync()
        {
            if (disposed)
            {
                return;
            }

            await nowOnTvSemaphore.WaitAsync();

            foreach (NowOnTvTileModel nowOnTvTile in Model.Items.OfType<NowOnTvTileModel>())
            {
                nowOnTvTile.IsWatched = !string.IsNullOrWhiteSpace(playingAssetCodename) && nowOnTvTile.FirstAsset.Codename == playingAssetCodename;
                nowOnTvTile.PlayButtonType = EpgUtil.CalculatePlayButtonType(nowOnTvTile, userManager.IsLoggedIn);
            }

            if (disposed)
            {
                return;
            }

            nowOnTvSemaphore.Release();
        }

        /// <summary>
        /// Holds the item-list lock across the whole permission call, so other list writers wait
        /// until every tile has been updated.
        /// </summary>
        private async Task UpdateNowOnTvAssetsStatusAsync()
        {
            if (disposed)
            {
                return;
            }

            await nowOnTvSemaphore.WaitAsync();
            IEnumerable<NowOnTvTileModel> nowOnTvTiles = Model.Items.OfType<NowOnTvTileModel>();

            IEnumerable<AssetModel> firstAssets = nowOnTvTiles.Select(c => c.FirstAsset);
            // Only first assets that are also tile models go into the batch; a tile whose first
            // asset is left out keeps its permissions.
            IDictionary<string, PermissionResponse> assetsPermission = await
                Task.Run(() => permissionService.CheckUserPermissionAsync(firstAssets.OfType<IBaseTileModel>().ToList()));

            foreach (NowOnTvTileModel nowOnTvTile in nowOnTvTiles)
            {
                if (assetsPermission.TryGetValue(nowOnTvTile.FirstAsset?.Codename, out PermissionResponse permissionResponse))
                {
                    nowOnTvTile.SetPermissions(permissionResponse, userManager.IsLoggedIn);
                }
            }

            if (disposed)
            {
                return;
            }

            nowOnTvSemaphore.Release();
        }

        #endregion

        #endregion

        #region Dispose

        /// <summary>
        /// The flag is set before anything is released, so methods still running return early
        /// instead of touching the disposed semaphores or the model.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposed)
            {
                return;
            }

            disposed = true;
            if (disposing)
            {
                regionUpdateSubscription?.Dispose();
                regionUpdateSubscription = null;

                playerAssetUpdateSubscription?.Dispose();
                playerAssetUpdateSubscription = null;

                recommendationsSemaphore.Dispose();
                nowOnTvSemaphore.Dispose();

                MessagingCenter.Unsubscribe<ChannelController>(this, "FavoritesUpdated");
            }

            base.Dispose(disposing);
        }

        #endregion
    }
}
