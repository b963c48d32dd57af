/*
 * Drives a series detail page. It maps a season parameter to its parent series, syncs the series
 * details and optional recommendations, builds a season picker from the episode groups, and shows
 * either a short window of episodes around the episode to play or the whole selected group. Every
 * play path first writes pendingPlayEpisodeId, and BasePlayTapCommand, CanExecutePlayCommand and
 * SetupAssetForPlayAsync all read that same id back from the live-data store. Helpers that touch
 * the episode lists assert the main thread, so background loading hands off to it before building
 * them. A geolocation message subscribed in the constructor triggers a data refresh, and Dispose
 * removes that subscription.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Autofac;
using VellaTix.Sdk.Abstractions;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Infrastructure;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable;
using VellaTix.Sdk.Portable.Data;
using VellaTix.Sdk.Portable.Infrastructure;
using VellaTix.Sdk.Portable.Models.Filters;
using VellaTix.Sdk.Portable.Repositories;
using VellaTix.Sdk.Portable.Repositories.LiveData;
using VellaTix.Sdk.Portable.RealmDb;
using VellaTix.Sdk.Portable.Utils;
using VellaTix.Sdk.XF.Controls.AssetPage;
using VellaTix.Sdk.XF.Services;
using VellaTix.Sdk.XF.Services.Implementations;
using Belberel.Social.Abstractions.Services;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.ViewModels
{
    public class SeriesAssetViewModel : BaseAssetViewModel
    {
        /// <summary>
        /// Size of the collapsed episode list. SetShortEpisodesList scans 2 * 3 - 1 = 5 positions
        /// centred on the episode to play and keeps at most 3 visible ones.
        /// </summary>
        private const int ShortListEpisodesCount = 3;
        private readonly IDisposable playerAssetUpdateSubscription;
        /// <summary>
        /// Id of the episode the next play or setup acts on. It starts empty until a trailer,
        /// play-button, episode-tap or PlayAssetAsync path sets it.
        /// </summary>
        private string pendingPlayEpisodeId = string.Empty;
        /// <summary>
        /// Set once by Dispose. After that, CanExecutePlayCommand returns false and
        /// CheckCanPlayOnPlayer returns true without consulting the player.
        /// </summary>
        private bool disposed;
        /// <summary>
        /// True while the season picker is being opened or a same-index selection is pending. The
        /// can-execute of ShowGroupFilterCommand reads it.
        /// </summary>
        private bool isBusy;
        /// <summary>
        /// Remembers that the user expanded the episode list, so a later reload through
        /// ShowShortEpisodesListOnMainThread shows the full group again instead of the short
        /// window. Dispose clears it.
        /// </summary>
        private bool isShowMorePerformedByUser;

        private FilterSelectModel filterSelectModel;
        /// <summary>
        /// Season picker model. LoadContentForAssetType builds it only while it is null, so a
        /// reload keeps the user's current selection. The setter notifies only when the value
        /// differs by Equals.
        /// </summary>
        public FilterSelectModel FilterSelectModel
        {
            get => filterSelectModel;
            set
            {
                if (Equals(filterSelectModel, value))
                {
                    return;
                }

                filterSelectModel = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Title of a season received as the page parameter. When it is set, the picker preselects
        /// the group with exactly this title instead of using each group's own IsSelected flag.
        /// </summary>
        private string selectedSeasonTitle;
        private ICommand showGroupFilterCommand;
        /// <summary>
        /// Opens the season picker. Like the other command properties, its setter raises a change
        /// only for a different instance.
        /// </summary>
        public ICommand ShowGroupFilterCommand
        {
            get => showGroupFilterCommand;
            private set
            {
                if (Equals(showGroupFilterCommand, value))
                {
                    return;
                }

                showGroupFilterCommand = value;
                OnPropertyChanged();
            }
        }

        private ICommand showMoreCommand;
        /// <summary>
        /// Expands the short episode list to the full selected group.
        /// </summary>
        public ICommand ShowMoreCommand
        {
            get => showMoreCommand;
            private set
            {
                if (Equals(showMoreCommand, value))
                {
                    return;
                }

                showMoreCommand = value;
                OnPropertyChanged();
            }
        }

        private ICommand playEpisodeCommand;
        /// <summary>
        /// Plays a tapped episode; it takes an AssetLiveData parameter.
        /// </summary>
        public ICommand PlayEpisodeCommand
        {
            get => playEpisodeCommand;
            private set
            {
                if (Equals(playEpisodeCommand, value))
                {
                    return;
                }

                playEpisodeCommand = value;
                OnPropertyChanged();
            }
        }

        private Command<bool> basePlayTapCommand;
        /// <summary>
        /// Shared play pipeline. Its bool argument tells whether a single episode was tapped, which
        /// decides which region check applies.
        /// </summary>
        public Command<bool> BasePlayTapCommand
        {
            get => basePlayTapCommand;
            private set
            {
                if (Equals(basePlayTapCommand, value))
                {
                    return;
                }

                basePlayTapCommand = value;
                OnPropertyChanged();
            }
        }

        public SeriesAssetViewModel(
            IAlertService alertService,
            AppSettings appSettings,
            IAppDataContainer<CalleLinAppData> appDataContainer,
            IChromecastService chromecastService,
            IPlayerEventFactory playerEventFactory,
            IPlayerManagerServiceXf playerManagerService,
            INavigationService navigationService,
            IRestrictedContentPermissionService restrictedContentPermissionService,
            IUserManager userManager,
            IPinDialogService pinDialogService,
            IProductExpirationTimeService productExpirationTimeService,
            IRegionManager regionManager,
            IAccountViewsService accountViewsService,
            IStringsService stringsService,
            IToastService toastService,
            IPageCacheProvider pageCacheProvider,
            PlayerConfig playerConfig,
            IConfigurationContainer<TalladexSdkConfiguration> configurationContainer,
            ILifetimeScope scope,
            IChromecastModelUpdater chromecastModelUpdater,
            IDayFormatService dayFormatService,
            IDevicePlatform devicePlatform,
            ICurrencyFormatter currencyFormatter,
            ISettingsManager settingsManager,
            IUserTransactionsService userTransactionsService,
            IContextMenuService contextMenuService,
            IPaymentMessageHandler paymentMessageHandler,
            IDeviceConfig deviceConfig,
            IProductBuyDescriptionService productDescriptionService,
            IPaymentServiceNameHandler<TilePrice> paymentServiceNameHandler,
            IAvailabilityDescriptionService availabilityDescriptionService,
            IUnpublishedTilesManager unpublishedTilesManager,
            ILiveDataDb liveDataDb,
            ILiveDataRepository liveDataRepository,
            ITilesDtoRepository tilesDtoRepository,
            IServerTime serverTime,
            IRatingService ratingService,
            IMediaFormatManager mediaFormatManager,
            IPermissionService permissionService,
            ILiveDataFactory liveDataFactory,
            IBuyButtonModelUpdater buyButtonModelUpdater, 
            ITemplateSelectorProvider templateSelectorProvider) : base(
            alertService,
            appSettings,
            appDataContainer,
            chromecastService,
            playerEventFactory,
            playerManagerService,
            navigationService,
            restrictedContentPermissionService,
            userManager,
            pinDialogService,
            productExpirationTimeService,
            accountViewsService,
            stringsService,
            toastService,
            pageCacheProvider,
            playerConfig,
            configurationContainer,
            chromecastModelUpdater,
            dayFormatService,
            devicePlatform,
            currencyFormatter,
            settingsManager,
            userTransactionsService,
            contextMenuService,
            scope,
            paymentMessageHandler,
            regionManager,
            deviceConfig,
            productDescriptionService,
            paymentServiceNameHandler,
            availabilityDescriptionService,
            unpublishedTilesManager,
            liveDataDb,
            liveDataRepository,
            tilesDtoRepository,
            serverTime,
            ratingService,
            mediaFormatManager,
            permissionService,
            liveDataFactory,
            buyButtonModelUpdater,
            templateSelectorProvider)
        {
            // The recommended-assets rail gets its template selector and container height from the
            // provider before any content loads.
            var templateSelectorData = this.templateSelectorProvider.GetTemplateSelectorDataForSeriesAsset();
            Model.RecommendedTemplateSelector = templateSelectorData.TemplateSelector;
            Model.RecommendedContainerHeight = templateSelectorData.ContainerHeight;

            // The geolocation-operations message reloads the page data. The subscription is keyed
            // on this instance and removed in Dispose.
            MessagingCenter.Subscribe<IGeolocationOperationsUpdater>(this, "GeolocationOperationChangeMessage", async _ =>
            {
                await GeolocationOperationsChangedAsync();
            });
        }

        protected override void SetCommands()
        {
            // The base commands are created first, so the assignments below replace the base
            // WatchTrailerCommand and PlayTapCommand.
            base.SetCommands();

            WatchTrailerCommand = new Command(async () =>
            {
                var data = GetCurrentAsset()?.Item;
                if (data is null)
                {
                    return;
                }

                // Captures the episode the series would play next, so a play or setup after the
                // trailer targets it. The id is empty when series details are absent.
                pendingPlayEpisodeId = data.SeriesDetailsLiveData?.EpisodeToPlay?.Id ?? string.Empty;
                await WatchTrailerActionAsync();
            });
            // The picker cannot be reopened while isBusy is set.
            ShowGroupFilterCommand = new Command(async () =>
                {
                    await ShowGroupSelectionModalAsync();
                },
                () => !isBusy);
            ShowMoreCommand = new Command(() =>
            {
                ShowMoreEpisodes();
                isShowMorePerformedByUser = true;
            });
            // An episode tap routes through BasePlayTapCommand with true, so that episode's own
            // IsAllowedInRegion decides the region toast. Taps on episodes whose CanPlay is false
            // are disabled.
            PlayEpisodeCommand = new Command<AssetLiveData>(episode =>
            {
                pendingPlayEpisodeId = episode.Id;
                if (BasePlayTapCommand.CanExecute(true))
                {
                    BasePlayTapCommand.Execute(true);
                }
            },
                episode =>
                {
                    return episode.CanPlay;
                });
            // The main play button targets the series' EpisodeToPlay and passes false, so the
            // region check uses Model.IsRegionErrorVisible instead.
            PlayTapCommand = new Command(() =>
            {
                var currentAsset = GetCurrentAsset()?.Item;
                if (currentAsset == null)
                {
                    return;
                }
                pendingPlayEpisodeId = currentAsset.SeriesDetailsLiveData?.EpisodeToPlay?.Id ?? string.Empty;
                if (BasePlayTapCommand.CanExecute(false))
                {
                    BasePlayTapCommand.Execute(false);
                }
            });
            BasePlayTapCommand = new Command<bool>(async (bool wasEpisodeTapped) =>
            {
                // While this flag is set, CanExecutePlayCommand returns false, which blocks a
                // second concurrent play. The finally block resets it on every exit, early returns
                // included.
                isPlayCommandActive = true;
                try
                {
                    // Looks up the pending episode; the using disposes the store handle when the
                    // lambda ends. An unknown or empty id finds nothing and the tap does nothing.
                    using var realmItemPair = liveDataDb.Find<AssetLiveData>(pendingPlayEpisodeId);
                    var currentAsset = realmItemPair.Item;
                    if (currentAsset is null)
                    {
                        return;
                    }

                    // Logged-out users go to login unless guest play is enabled and the episode is
                    // free access. For example, a logged-out user with CanGuestPlay true on a
                    // non-free episode is sent to login.
                    if (!userManager.IsLoggedIn && (!configurationContainer.Configuration.CanGuestPlay || !currentAsset.IsFreeAccess))
                    {
                        await accountViewsService.OpenLoginViewAsync().ConfigureAwait(false);
                        return;
                    }

                    // The toast text depends on the page's current asset: Episode or Movie get the
                    // VOD wording, and any other type gets the details wording.
                    if (wasEpisodeTapped ? !(currentAsset.IsAllowedInRegion) : Model.IsRegionErrorVisible)
                    {
                        var message = Model.CurrentAsset.AssetType == AssetType.Episode || Model.CurrentAsset.AssetType == AssetType.Movie ? stringsService.Format("sdk.localizationRestrictionVod") : stringsService.Format("sdk.localizationRestrictionDetails");
                        toastService.ShowToast(message);
                        return;
                    }

                    // Nothing plays while the app is sleeping or the episode has no available
                    // stream.
                    if (StateManager.IsSleeping || !currentAsset.IsStreamAvailable)
                    {
                        return;
                    }

                    if (ScrollToTopAsync != null)
                    {
                        await ScrollToTopAsync.Invoke().ConfigureAwait(false);
                    }

                    // The base play flow then sets up the asset through SetupAssetForPlayAsync,
                    // which this class overrides to use pendingPlayEpisodeId.
                    await PlayActionAsync(true).ConfigureAwait(false);

                    // If the app went to sleep while playback was starting and a player scope is
                    // still alive, the DestroyPlayerScope event tears it down.
                    if (StateManager.IsSleeping && playerManagerService.PlayerScopeIsLife)
                    {
                        await playerEventFactory.ExecuteAsync("DestroyPlayerScope").ConfigureAwait(false);
                    }
                }
                finally
                {
                    isPlayCommandActive = false;
                }
            },
                _ => CanExecutePlayCommand);
        }

        /// <summary>
        /// A player that is alive and already playing the pending episode's codename makes
        /// epsChecker false. The result is: not mid-play, and one of (logged in with a different
        /// episode or a visible region error), (logged out with login enabled), or (guest play on a
        /// free, different episode). For example, a logged-in user already playing episode X with X
        /// pending and no region error gets false. With a region error it gets true, so the tap can
        /// show the toast.
        /// </summary>
        protected override bool CanExecutePlayCommand
        {
            get
            {
                using var realmItemPair = liveDataDb.Find<AssetLiveData>(pendingPlayEpisodeId);
                var currentAsset = realmItemPair.Item;
                if (disposed || currentAsset is null)
                {
                    return false;
                }

                var epsChecker = true;
                if (playerManagerService.PlayerScopeIsLife && !string.IsNullOrWhiteSpace(currentAsset.Codename))
                {
                    var playbackInfo = playerManagerService.Resolve<IPlayerInitializer>().GetPlaybackInfo();
                    epsChecker = currentAsset.Codename != playbackInfo.Codename;
                }

                var isAssetAvailable = userManager.IsLoggedIn && (epsChecker || Model.IsRegionErrorVisible);
                var isFreeAccess = configurationContainer.Configuration.CanGuestPlay && currentAsset.IsFreeAccess && epsChecker;
                var isLoginScreenAvailable = !userManager.IsLoggedIn && configurationContainer.Configuration.IsLoginEnabled;
                return !isPlayCommandActive && (isAssetAvailable || isLoginScreenAvailable || isFreeAccess);
            }
        }

        /// <summary>
        /// A season parameter (type "ssn") is swapped for its parent series when the series is in
        /// the store. Its title is remembered for preselecting the picker. A non-season asset, or a
        /// season without a SeriesId, is returned unchanged.
        /// </summary>
        protected override AssetLiveData GetAssetFromParameter(object parameter)
        {
            ThreadUtil.AssertMainThread();

            var receivedAsset = base.GetAssetFromParameter(parameter);
            if (receivedAsset is null || receivedAsset.Type != "ssn")
            {
                return receivedAsset;
            }

            selectedSeasonTitle = receivedAsset.Title;

            if (string.IsNullOrWhiteSpace(receivedAsset.SeriesId))
            {
                return receivedAsset;
            }

            var series = liveDataDb.Find<AssetLiveData>(receivedAsset.SeriesId).Item;
            return series ?? receivedAsset;
        }

        /// <summary>
        /// Runs a forced series-details sync and, if enabled, the "see also" recommendations in
        /// parallel. It then hands list building to the main thread, because those helpers assert
        /// it.
        /// </summary>
        protected override async Task LoadContentForAssetType()
        {
            var tasks = new List<Task>(2)
            {
                liveDataRepository.SyncSeriesDetailsAsync(Model.CurrentAssetId, forceUpdate: true)
            };
            if (configurationContainer.Configuration.AreSimilarVodAssetsEnabled)
            {
                tasks.Add(FillRecommendedAssetsAsync("sdk.seeAlso"));
            }
            await Task.WhenAll(tasks);

            MainThread.BeginInvokeOnMainThread(() =>
            {
                // The picker is built before the list calls because both read FilterSelectModel.
                // InitializeLastIndex runs last, on whatever list they produced.
                FilterSelectModel = FilterSelectModel ?? (FilterSelectModel = CreateFilterSelectModelOnMainThread());
                ShowShortEpisodesListOnMainThread();
                InitializeLastIndex();
            });
        }

        /// <summary>
        /// Writes IsLastItem on each episode of the displayed group inside one store write
        /// transaction, which changing live objects requires. Groups of zero or one episode are
        /// left as they are. For three episodes, the values written are true, true, false.
        /// </summary>
        private void InitializeLastIndex()
        {
            using var realm = liveDataDb.GetRealm();
            using var transaction = realm.BeginWrite();
            var selectedGroupEpisodes = Model.SelectedGroupEpisodes;
            if (selectedGroupEpisodes is {Count: > 1})
            {
                for (var i = 0; i < selectedGroupEpisodes.Count; i++)
                {
                    selectedGroupEpisodes[i].IsLastItem = i != selectedGroupEpisodes.Count - 1;
                }
            }
            transaction.Commit();
        }

        /// <summary>
        /// The asset counts as casting when any episode in any group has the codename the cast
        /// session reports as current media.
        /// </summary>
        protected override bool IsCurrentAssetCasting()
        {
            using var realmItemPair = GetCurrentAsset();
            var currentAsset = realmItemPair?.Item;
            if (currentAsset is null || string.IsNullOrWhiteSpace(chromecastService.CurrentMediaCodename))
            {
                return false;
            }

            return currentAsset.SeriesDetailsLiveData?.EpisodeGroups.Any(eg => eg.Episodes.Any(e => e.Codename == chromecastService.CurrentMediaCodename)) ?? false;
        }

        /// <summary>
        /// With no live player scope this always allows play. Otherwise it refuses when the
        /// player's episode codename or series codename equals the page's current codename.
        /// </summary>
        protected override bool CheckCanPlayOnPlayer()
        {
            if (!playerManagerService.PlayerScopeIsLife || disposed || Model == null)
            {
                return true;
            }

            var playbackInfo = playerManagerService.Resolve<IPlayerInitializer>().GetPlaybackInfo();
            return playbackInfo.Codename != Model.CurrentCodename && playbackInfo.SeriesCodename != Model.CurrentCodename;
        }

        /// <summary>
        /// Buy-button state refreshes before the trailer state and the availability message are
        /// derived.
        /// </summary>
        protected override async Task CheckVisibilityAsync()
        {
            await base.CheckVisibilityAsync().ConfigureAwait(false);
            await UpdateBuyButtonAsync(false);
            UpdateTrailerAvailabilityState();
            SetSeriesAvailabilityMessage();
        }

        /// <summary>
        /// Availability dates and information are recomputed after every buy-button refresh,
        /// including the one made by CheckVisibilityAsync.
        /// </summary>
        public override async Task UpdateBuyButtonAsync(bool forceReload = false)
        {
            await base.UpdateBuyButtonAsync(forceReload);
            SetAvailabilityDates();
            UpdateAvailabilityInformation();
        }

        /// <summary>
        /// The base play flow sets up whichever episode the last play path stored.
        /// </summary>
        protected override async Task SetupAssetForPlayAsync()
        {
            await SetupAssetForPlayAsync(pendingPlayEpisodeId);
        }

        /// <summary>
        /// Storing the id first keeps CanExecutePlayCommand and any later setup on the same
        /// episode.
        /// </summary>
        public override async Task PlayAssetAsync(string assetId)
        {
            pendingPlayEpisodeId = assetId;
            await SetupAssetForPlayAsync(assetId).ConfigureAwait(false);
        }

        /// <summary>
        /// The button and short flags are cleared first, because UpdateGroupOnMainThread trims to
        /// three episodes while the button is visible. The list is then rebuilt in full and its
        /// last-item flags rewritten.
        /// </summary>
        private void ShowMoreEpisodes()
        {
            Model.IsShowMoreEpisodesButtonVisible = false;
            Model.IsShortGroupVisible = false;
            UpdateGroupOnMainThread();
            InitializeLastIndex();
        }

        /// <summary>
        /// Builds one option per episode group, with Index equal to the group's position. The
        /// selection is the title match when a season title was received, else the group's own
        /// IsSelected, else the first option. The result is -1 and null when there are no groups.
        /// It returns null when series details are not loaded yet, so the next load tries again.
        /// </summary>
        private FilterSelectModel CreateFilterSelectModelOnMainThread()
        {
            ThreadUtil.AssertMainThread();

            var asset = GetCurrentAsset()?.Item;
            if (asset?.SeriesDetailsLiveData is null)
            {
                return null;
            }

            var filterSelectModel = new FilterSelectModel
            {
                Title = stringsService.Format("sdk.chooseSeason")
            };

            var filterOptions = asset.SeriesDetailsLiveData.EpisodeGroups
                .Select((e, i) =>
                {
                    var title = GetSeasonTitle(e);

                    var isSelected = !string.IsNullOrWhiteSpace(selectedSeasonTitle)
                        ? e.Title == selectedSeasonTitle
                        : e.IsSelected;

                    return new SeriesFilterOptionModel
                    {
                        Index = i,
                        Name = title,
                        IsSelected = isSelected,
                        SeasonNumber = e.SeasonNumber
                    };
                })
                .ToList();

            var selectedFilter = filterOptions.FirstOrDefault(f => f.IsSelected) ?? filterOptions.FirstOrDefault();
            filterSelectModel.SelectedIndex = selectedFilter?.Index ?? -1;
            filterSelectModel.SelectedFilter = selectedFilter;
            filterSelectModel.OptionsList = new ThreadSafeObservableCollection<SelectOptionModel<FilterOptionModel>>(filterOptions.Select(f => new SelectOptionModel<FilterOptionModel>
            {
                Index = f.Index,
                Name = f.Name,
                IsSelected = f.IsSelected,
                Source = f
            }));

            // A single-season series hides the picker entirely.
            Model.IsSeasonFilterVisible = filterSelectModel.OptionsList.Count > 1;
            return filterSelectModel;
        }

        /// <summary>
        /// For example, a season titled "Finale" shows that title, and an untitled season 2 shows
        /// the season label followed by 2. A non-season group, or an untitled season without a
        /// number, shows the no-season label with its episode range, such as "1-10".
        /// </summary>
        private string GetSeasonTitle(EpisodeGroupLiveData e)
        {
            var defaultValue = $"{stringsService.Format("sdk.seriesGroupNoSeason")} {e.FirstEpisodeNumber}-{e.LastEpisodeNumber}";
            if (!e.IsSeason)
            {
                return defaultValue;
            }

            if (!string.IsNullOrEmpty(e.Title))
            {
                return e.Title;
            }

            return e.SeasonNumber.HasValue ? $"{stringsService.Format("sdk.seriesGroupSeason")} {e.SeasonNumber.Value}" : defaultValue;
        }

        /// <summary>
        /// Fewer than two options opens no modal. Otherwise the modal opens first, then selections
        /// are observed on the main thread. Picking a different index updates the picker and
        /// regroups the episodes, while re-picking the current one only clears isBusy. When the
        /// selection stream completes, the subscription disposes itself.
        /// </summary>
        private async Task ShowGroupSelectionModalAsync()
        {
            if (FilterSelectModel == null)
            {
                return;
            }

            isBusy = true;
            if (FilterSelectModel.OptionsList.Count < 2)
            {
                isBusy = false;
                return;
            }

            await navigationService.NavigationModals.OpenModalAsync("FilterSelect", FilterSelectModel);
            IDisposable subscription = null;
            subscription = FilterSelectModel.WhenOptionSelected.ObserveOn(RxThread.MainThreadScheduler).Subscribe(selectedFilter =>
            {
                if (FilterSelectModel.SelectedIndex == selectedFilter.Index)
                {
                    isBusy = false;
                    return;
                }

                FilterSelectModel.SelectedIndex = selectedFilter.Index;
                FilterSelectModel.SelectedFilter = selectedFilter;
                UpdateGroupOnMainThread();
            }, () =>
            {
                if (subscription != null)
                {
                    subscription.Dispose();
                    subscription = null;
                }
            });
            // isBusy is cleared once the subscription exists, whether or not the user has chosen
            // anything yet.
            isBusy = false;
        }

        /// <summary>
        /// Shows the selected group's title, then finds the episode to play in that group. The
        /// index is -1 when that episode is not in the group. After a user expansion it shows the
        /// full group; otherwise it shows the short window.
        /// </summary>
        private void ShowShortEpisodesListOnMainThread()
        {
            ThreadUtil.AssertMainThread();

            var pair = GetCurrentAsset();
            var asset = pair?.Item;
            if (asset?.SeriesDetailsLiveData == null || FilterSelectModel == null)
            {
                return;
            }

            Model.SelectedGroupTitle = FilterSelectModel.SelectedFilter?.Name;

            if (FilterSelectModel.SelectedFilter is not SeriesFilterOptionModel selectedFilter)
            {
                return;
            }

            var selectedGroupEpisodes = asset.SeriesDetailsLiveData.EpisodeGroups.ElementAtOrDefault(selectedFilter.Index)?.Episodes;
            if (selectedGroupEpisodes is null)
            {
                return;
            }

            var indexOfEpisodeToPlay = selectedGroupEpisodes.IndexOf(selectedGroupEpisodes.FirstOrDefault(x => x.Id == asset.SeriesDetailsLiveData.EpisodeToPlay?.Id));

            if (isShowMorePerformedByUser)
            {
                ShowMoreEpisodes();
                return;
            }
            SetShortEpisodesList(selectedGroupEpisodes, indexOfEpisodeToPlay);
        }

        /// <summary>
        /// For indexOfEpisodeToPlay 5, it scans positions 3 to 7. Out-of-range positions yield null
        /// and are removed, as are unpublished episodes, and the first three remaining are kept.
        /// For -1, it scans -3 to 1, so only positions 0 and 1 can appear. The Show More button
        /// depends on the raw group size before visibility filtering.
        /// </summary>
        private void SetShortEpisodesList(IList<AssetLiveData> selectedGroupEpisodes, int indexOfEpisodeToPlay)
        {
            var visibleEpisodesList = new List<AssetLiveData>();
            for (var i = indexOfEpisodeToPlay - ShortListEpisodesCount + 1; i < indexOfEpisodeToPlay + ShortListEpisodesCount; i++)
            {
                visibleEpisodesList.Add(selectedGroupEpisodes.ElementAtOrDefault(i));
            }

            visibleEpisodesList.RemoveAll(e => e == null || !IsEpisodeVisible(e));
            // If no visible episode falls in the window, the previous list and the short flag stay
            // as they were.
            SetShortSelectedGroupEpisodes(visibleEpisodesList.Take(ShortListEpisodesCount));
            Model.IsEpisodesLayoutVisible = true;
            if (selectedGroupEpisodes.Count > ShortListEpisodesCount)
            {
                Model.IsShowMoreEpisodesButtonVisible = true;
            }
        }

        /// <summary>
        /// While Show More is visible and the group has more than three episodes, this shows the
        /// group's first three, not the window around the episode to play; otherwise it shows the
        /// whole group. Unpublished episodes are filtered out afterwards.
        /// </summary>
        private void UpdateGroupOnMainThread()
        {
            ThreadUtil.AssertMainThread();

            var asset = GetCurrentAsset()?.Item;
            if (FilterSelectModel == null || asset?.SeriesDetailsLiveData == null)
            {
                return;
            }

            Model.SelectedGroupTitle = FilterSelectModel.SelectedFilter?.Name;

            if (FilterSelectModel.SelectedFilter is not SeriesFilterOptionModel selectedFilter)
            {
                return;
            }

            var selectedGroupEpisodes = asset.SeriesDetailsLiveData.EpisodeGroups.ElementAtOrDefault(selectedFilter.Index)?.Episodes;
            if (selectedGroupEpisodes != null)
            {
                var episodes = Model.IsShowMoreEpisodesButtonVisible && selectedGroupEpisodes.Count > ShortListEpisodesCount
                    ? selectedGroupEpisodes.Take(ShortListEpisodesCount)
                    : selectedGroupEpisodes;

                SetSelectedGroupEpisodesOnMainThread(episodes);
            }
        }

        /// <summary>
        /// Scrolls first, then stops if the app is sleeping. Otherwise it clears AutoPlay and
        /// StartPosition on the stored asset before re-running the visibility and player checks. It
        /// marks the trailer as not playable and starts the "trailer" media file for the current
        /// asset.
        /// </summary>
        private async Task WatchTrailerActionAsync()
        {
            if (Model == null)
            {
                return;
            }

            if (ScrollToTopAsync != null)
            {
                await ScrollToTopAsync.Invoke();
            }

            if (StateManager.IsSleeping)
            {
                return;
            }

            liveDataDb.Update<AssetLiveData>(Model.CurrentAssetId, asset =>
            {
                asset.AutoPlay = false;
                asset.StartPosition = 0;
            });
            await CheckVisibilityAsync();
            await CheckIsPlayerActiveAsync();
            Model.CanPlayTrailer = false;
            await playerManagerService.Resolve<IPlayMediaFileService>().PlayMediaFileAsync(Model.CurrentAssetId, "trailer");
        }

        /// <summary>
        /// Priority order: a geofencing block on "Watch", then a region error, then a logged-in
        /// user whose package excludes the asset. A missing "Watch" key reads as false and shows
        /// the geofencing text, but a null operations map skips that check. An empty message hides
        /// the label.
        /// </summary>
        private void SetSeriesAvailabilityMessage()
        {
            var message = string.Empty;

            if (configurationContainer.Configuration.GeolocalizationOperations != null && !configurationContainer.Configuration.GeolocalizationOperations.GetValueOrDefault("Watch"))
            {
                message = stringsService.Format("sdk.geofencingAssetText");
            }
            else if (Model.IsRegionErrorVisible)
            {
                message = stringsService.Format("sdk.localizationRestrictionDetails");
            }
            else if (userManager.IsLoggedIn)
            {
                using var realmItemPair = GetCurrentAsset();
                var item = realmItemPair?.Item;
                if (item != null && !item.IsAllowedInPackage)
                {
                    message = stringsService.Format("sdk.noAccess");
                }
            }

            Model.AssetMessage = message;
            Model.IsAssetMessageVisible = !string.IsNullOrEmpty(Model.AssetMessage);
        }

        /// <summary>
        /// An episode is visible when its publish date is strictly before server time and it has no
        /// end date or ends at or after now.
        /// </summary>
        private bool IsEpisodeVisible(AssetLiveData episode)
            => episode.PublishDate < serverTime.Now && (episode.EndPublishDate == null || episode.EndPublishDate >= serverTime.Now);

        /// <summary>
        /// If filtering leaves nothing, the previously shown list stays in place instead of being
        /// emptied.
        /// </summary>
        private void SetSelectedGroupEpisodesOnMainThread(IEnumerable<AssetLiveData> userTileEpisodes)
        {
            ThreadUtil.AssertMainThread();

            var userTileEpisodesList = userTileEpisodes.Where(IsEpisodeVisible).ToList();
            if (!userTileEpisodesList.Any())
            {
                return;
            }

            Model.SelectedGroupEpisodes = new ObservableCollection<AssetLiveData>(userTileEpisodesList);
        }

        /// <summary>
        /// No visibility filter is applied here, because SetShortEpisodesList has already removed
        /// unpublished episodes.
        /// </summary>
        private void SetShortSelectedGroupEpisodes(IEnumerable<AssetLiveData> userTileEpisodes)
        {
            ThreadUtil.AssertMainThread();

            var userTileEpisodesList = userTileEpisodes.ToList();
            if (!userTileEpisodesList.Any())
            {
                return;
            }

            Model.IsShortGroupVisible = true;
            Model.SelectedGroupEpisodes = new ObservableCollection<AssetLiveData>(userTileEpisodesList);
        }

        protected override async void SetupControllerOnPlayerClose()
        {
        }

        /// <summary>
        /// Repeated calls return at once. Message unsubscriptions happen only on explicit disposal,
        /// and the base class is disposed in both cases.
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
                MessagingCenter.Unsubscribe<AssetPlayControl>(this, "PlayButtonColorChangedMessage");
                MessagingCenter.Unsubscribe<IGeolocationOperationsUpdater>(this, "GeolocationOperationChangeMessage");
                isShowMorePerformedByUser = false;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Runs from the geolocation message handler and reloads all page data through the base
        /// UpdateDataAsync.
        /// </summary>
        private async Task GeolocationOperationsChangedAsync()
        {
            await UpdateDataAsync();
        }
    }
}
