/*
 * Drives a series episode list: navigation hands over series details, season filter options and
 * the series' VOD tiles, and the controller builds episode models for the selected group and
 * exposes play, open-episode and filter commands. SetParameter has to run before appearing,
 * because it fills SeriesDetails, FilterSelectModel and episodesVodTiles, which the filter,
 * play-eligibility and tile-update paths read. On appearing, tile permissions are refreshed off
 * the UI thread, the selected group is rebuilt on the main thread, and continue-watching progress
 * is then written onto those episodes. Episodes outside their publish window are dropped, and each
 * kept episode copies region, premiere and play data from the VOD tile with the same Id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Mapper;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Data;
using VellaTix.Sdk.Portable.Infrastructure;
using Logger = VellaTix.Sdk.Abstractions.Infrastructure.Logger;
using VellaTix.Sdk.Portable.Models.Filters;
using VellaTix.Sdk.XF.Models;
using VellaTix.Sdk.XF.Services;
using Dordenor.Belberel.Tiles.Messages;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Controllers
{
    /// <summary>
    /// The page model is reached through base.Model. The disposed flag is kept here so that
    /// CanExecutePlayCommand can refuse once the controller is gone.
    /// </summary>
    public class SeriesEpisodesController : BaseController<SeriesDetailPageModel>, IAppearingAsync,
        INavigationParameter
    {
        private readonly IPlayerManagerServiceXf playerManagerService;
        private readonly INavigationService navigationService;
        private readonly IUserManager userManager;
        private readonly IStringsService stringsService;
        private readonly IConfigurationContainer<TalladexSdkConfiguration> configurationContainer;
        private readonly IMapper mapper;
        private readonly IContinueContentsManager continueContentsManager;
        private readonly IPermissionService permissionService;
        private readonly Belberel.Social.Abstractions.Services.IAccountViewsService accountViewsService;
        private readonly IToastService toastService;
        private readonly IAssetNavigationService assetNavigationService;

        /// <summary>
        /// Not bound on the controller; UpdateEpisodeTile hands it to each episode model. It
        /// navigates with false as the second argument, while PlayEpisodeCommand passes true.
        /// </summary>
        private ICommand GoToEpisodeCommand { get; set; }

        public SeriesEpisodesController(IPlayerManagerServiceXf playerManagerService,
            INavigationService navigationService, IUserManager userManager, IStringsService stringsService,
            IConfigurationContainer<TalladexSdkConfiguration> configurationContainer, IMapper mapper,
            IContinueContentsManager continueContentsManager, IPermissionService permissionService,
            Belberel.Social.Abstractions.Services.IAccountViewsService accountViewsService,
            IToastService toastService,
            IAssetNavigationService assetNavigationService)
        {
            this.playerManagerService = playerManagerService;
            this.navigationService = navigationService;
            this.userManager = userManager;
            this.stringsService = stringsService;
            this.configurationContainer = configurationContainer;
            this.mapper = mapper;
            this.continueContentsManager = continueContentsManager;
            this.permissionService = permissionService;
            this.accountViewsService = accountViewsService;
            this.toastService = toastService;
            this.assetNavigationService = assetNavigationService;
            // Runs last, after every service is assigned, because the command lambdas capture
            // assetNavigationService and CanExecutePlayCommand reads userManager and the
            // configuration.
            this.SetCommands();
        }

        /// <summary>
        /// Assigned only by SetParameter.
        /// </summary>
        private GetSeriesDetailsResponse SeriesDetails
        {
            get;
            set;
        }

        public async Task OnAppearingAsync()
        {
            // Permission checks and progress lookups run off the UI thread and are cancelled by
            // the back-navigation token. UpdateGroup runs on the main thread after the permission
            // checks, so the rebuilt tiles use the updated permissions, and progress is then
            // written to those rebuilt tiles.
            await Task.Run(async () =>
            {
                await this.UpdatePlayButtonsAsync(episodesVodTiles).ConfigureAwait(false);
            }, base.OnBackCancellationToken).ConfigureAwait(false);
            await MainThread.InvokeOnMainThreadAsync(() => this.UpdateGroup()).ConfigureAwait(false);
            await this.UpdateContinueWatchingProgressAsync().ConfigureAwait(false);
        }

        public void SetParameter(object parameter)
        {
            // Any other parameter type is ignored and leaves all state unchanged.
            if (parameter is ShowMoreEpisodeNavigationModel navigationModel)
            {
                this.SeriesDetails = navigationModel.SerialDetails;
                this.FilterSelectModel = navigationModel.FilterSelectModel;
                this.SelectedOption = navigationModel.SelectedOption;
                // SerialDetails and its EpisodeToPlay must be non-null here, since Id is read
                // without a null check.
                base.Model.EpisodeToPlayId = this.SeriesDetails.EpisodeToPlay.Id;
                base.Model.EpisodeGroups = this.SeriesDetails.EpisodeGroups;
                // The tiles and group title have to be set before PrepareFilter. The title picks
                // the default filter, and the tiles are matched by Id in UpdateEpisodeTile.
                episodesVodTiles = navigationModel.EpisodesVodTiles;
                episodeToPlayGroupTitle = navigationModel.EpisodeToPlayGroupTitle;
                PrepareFilter();
                // Works on whatever collection Model.SelectedGroupEpisodes holds when it runs, and
                // returns early if that is null.
                UpdateSelectedGroup();
            }
        }

        /// <summary>
        /// Comes from navigation. When it is non-null it takes precedence over the default choice
        /// in SetupFilterSelectModel.
        /// </summary>
        private FilterOptionModel SelectedOption
        {
            get;
            set;
        }

        /// <summary>
        /// Resolves the selected filter and maps that group's episodes into models. It returns
        /// without touching the episodes when the selected filter carries no EpisodeGroup in
        /// AdditionalData, which includes the case where no filter is selected.
        /// </summary>
        private void PrepareFilter()
        {
            SetupFilterSelectModel();
            var selectedOption = FilterSelectModel.SelectedFilter?.AdditionalData as EpisodeGroup;
            if (selectedOption == null)
                return;
            // A group with null Episodes is treated as empty, so the page gets an empty collection
            // instead of keeping old episodes.
            var episodesList = selectedOption.Episodes ?? new List<UserTileEpisode>();
            var talladexUserEpisodes = UpdateUserEpisodes(episodesList);
            // Mapping runs on the calling thread; only the assignment is sent to the main thread,
            // because the collection is bound to the UI.
            MainThread.BeginInvokeOnMainThread(() =>
            {
                base.Model.SelectedGroupEpisodes =
                    new ThreadSafeObservableCollection<TalladexUserTileEpisodeModel>(talladexUserEpisodes);
            });
        }

        public FilterSelectModel FilterSelectModel
        {
            get;
            set;
        }

        public ICommand ShowGroupFilterCommand
        {
            get;
            private set;
        }

        public ICommand PlayEpisodeCommand { get; private set; }

        protected override void SetCommands()
        {
            base.SetCommands();
            // Can execute only while isBusy is false.
            ShowGroupFilterCommand =
                new Command(async () => { await ShowGroupSelectionModalAsync(); }, () => { return !isBusy; });
            // Receives the tapped episode model as its parameter. Whether it may run is decided by
            // CanExecutePlayCommand, which matches the episode against episodesVodTiles.
            PlayEpisodeCommand =
                new Command<TalladexUserTileEpisodeModel>(async (pendingPlayEpisode) => await assetNavigationService.NavigateAsync(new BelberelNavigationModel(pendingPlayEpisode.Id, true)), CanExecutePlayCommand);
            GoToEpisodeCommand = new Command<TalladexUserTileEpisodeModel>(async (TalladexUserTileEpisodeModel episode) =>
            {
                await assetNavigationService.NavigateAsync(new BelberelNavigationModel(episode.Id, false));
            });
        }

        /// <summary>
        /// Returns false for a null episode, after disposal, or when no VOD tile has the episode's
        /// Id. Otherwise it is true if any of three cases holds: logged in and not already playing;
        /// guest play enabled, the tile is free access and not already playing; or logged out with
        /// login enabled. The last case ignores the already-playing check. Example: logged out,
        /// CanGuestPlay false and IsLoginEnabled true gives true, even for a tile that is not free.
        /// </summary>
        private bool CanExecutePlayCommand(TalladexUserTileEpisodeModel pendingPlayEpisode)
        {
            if (pendingPlayEpisode == null)
                return false;

            var pendingVodTileModel =
                episodesVodTiles?.FirstOrDefault(x => x.Id == pendingPlayEpisode.Id);

            if (disposed || pendingVodTileModel == null)
                return false;

            bool userCanPlay = true;

            // userCanPlay turns false only when an episode with a codename is the one the player
            // currently reports.
            if (playerManagerService.PlayerScopeIsLife && !string.IsNullOrWhiteSpace(pendingPlayEpisode?.Codename))
            {
                var playbackInfo = playerManagerService.Resolve<IPlayerInitializer>().GetPlaybackInfo();
                userCanPlay = pendingPlayEpisode.Codename != playbackInfo.Codename;
            }

            var isUserLoggedInAndAllowed = userManager.IsLoggedIn && userCanPlay;
            var isGuestLoggedInAndAllowedToPlayContent = configurationContainer.Configuration.CanGuestPlay
                                                         && pendingVodTileModel.IsFreeAccess && userCanPlay;
            var isFreeContentAndLoginIsEnabled =
                (!userManager.IsLoggedIn && configurationContainer.Configuration.IsLoginEnabled);

            return isUserLoggedInAndAllowed || isFreeContentAndLoginIsEnabled ||
                   isGuestLoggedInAndAllowedToPlayContent;
        }

        /// <summary>
        /// Prefers the SelectedOption passed in by navigation. Otherwise it takes the first option
        /// flagged IsSelected, and failing that the option whose Name equals
        /// episodeToPlayGroupTitle. Example: three seasons, none flagged, title "Season 2" selects
        /// the option named "Season 2" and copies its Index. With no options, or no match,
        /// SelectedFilter is null and SelectedIndex is -1.
        /// </summary>
        private void SetupFilterSelectModel()
        {
            var selectedOption = SelectedOption;
            if (selectedOption == null && FilterSelectModel.OptionsList.Any())
            {
                var filterOptions = FilterSelectModel.OptionsList.Select(x => x.Source).ToList();
                selectedOption = filterOptions.FirstOrDefault(f => f.IsSelected) ??
                                 filterOptions.FirstOrDefault(f => f.Name == episodeToPlayGroupTitle);
            }

            FilterSelectModel.SelectedFilter = selectedOption;
            FilterSelectModel.SelectedIndex = selectedOption?.Index ?? -1;
            // The filter is shown only when there are at least two options, the same threshold
            // ShowGroupSelectionModalAsync uses.
            base.Model.IsSeasonFilterVisible = FilterSelectModel.OptionsList.Count > 1;
        }

        /// <summary>
        /// With fewer than two options it returns without opening the modal. Otherwise it
        /// subscribes once the open call returns. Each selection whose Index differs from the
        /// current one updates the filter, rebuilds the episode list and refreshes the existing
        /// tiles.
        /// </summary>
        private async Task ShowGroupSelectionModalAsync()
        {
            isBusy = true;
            if (FilterSelectModel.OptionsList.Count < 2)
            {
                isBusy = false;
                return;
            }

            await navigationService.NavigationModals.OpenModalAsync("FilterSelect",
                FilterSelectModel);
            // Declared before Subscribe so the completion handler can capture it and dispose of
            // the subscription when WhenOptionSelected completes.
            IDisposable subscription = null;
            subscription = FilterSelectModel.WhenOptionSelected.Subscribe(selectedFilter =>
            {
                // Picking the option that is already selected only clears isBusy and triggers no
                // rebuild.
                if (FilterSelectModel.SelectedIndex == selectedFilter.Index)
                {
                    isBusy = false;
                    return;
                }

                FilterSelectModel.SelectedIndex = selectedFilter.Index;
                FilterSelectModel.SelectedFilter = selectedFilter;
                this.UpdateGroup();
                UpdateSelectedGroup();
            }, () =>
            {
                if (subscription != null)
                {
                    subscription.Dispose();
                    subscription = null;
                }
            });
            isBusy = false;
        }

        /// <summary>
        /// Sets the title from the selected filter's name, which is null when nothing is selected.
        /// The episodes are rebuilt only when the filter carries an EpisodeGroup.
        /// SetSelectedGroupEpisodes ignores a null or empty group, so such a selection keeps the
        /// previous episodes.
        /// </summary>
        private void UpdateGroup()
        {
            if (FilterSelectModel == null)
                return;
            base.Model.SelectedGroupTitle = FilterSelectModel.SelectedFilter?.Name;
            if (FilterSelectModel.SelectedFilter?.AdditionalData is EpisodeGroup selectedOption)
            {
                this.SetSelectedGroupEpisodes(selectedOption.Episodes);
            }
        }

        /// <summary>
        /// A null or empty collection returns without calling the permission service. The response
        /// is keyed by Codename. Only TalladexAssetModel items are updated, and those with no entry
        /// in the response keep their current permissions.
        /// </summary>
        private async Task UpdatePlayButtonsAsync(IReadOnlyCollection<IBaseTileModel> tiles)
        {
            if (tiles?.Any() != true)
            {
                return;
            }

            var permissions =
                await permissionService.CheckUserPermissionAsync(tiles).ConfigureAwait(false);

            foreach (var asset in tiles.OfType<TalladexAssetModel>())
            {
                // Assets without a codename can't be matched to a permission entry, so they are
                // logged and skipped.
                if (string.IsNullOrWhiteSpace(asset.Codename))
                {
                    Logger.WriteLine("Something wrong with, item.Codename shouldn't be null");
                    continue;
                }

                if (permissions.TryGetValue(asset.Codename, out var premisionResponse))
                {
                    asset.SetPermissions(premisionResponse, userManager.IsLoggedIn);
                }
            }
        }

        /// <summary>
        /// Works on the episodes in SelectedGroupEpisodes at the moment the background task runs.
        /// Episodes with no continue-contents result are reset to 0 percent and null seconds, so
        /// stale progress is cleared.
        /// </summary>
        private async Task UpdateContinueWatchingProgressAsync()
        {
            await Task.Run(async () =>
            {
                // The episode models are not tile models (IBaseTileModel), so the progress is
                // matched to them here by OriginEntityId, as ContinueContentsManager does for tiles.
                var episodesToUpdate = new List<TalladexUserTileEpisodeModel>();
                if (Model?.SelectedGroupEpisodes?.Any() == true)
                {
                    episodesToUpdate.AddRange(this.Model.SelectedGroupEpisodes);
                }

                if (episodesToUpdate.Count == 0)
                {
                    return;
                }

                var onlineOfflineMergedList =
                    episodesToUpdate.Select(t => t.OriginEntityId);

                var continueContentResults =
                    await continueContentsManager
                        .GetContinueContentsAsync(
                            onlineOfflineMergedList, true)
                        .ConfigureAwait(false);

                if (continueContentResults?.Any() != true)
                {
                    return;
                }

                // Progress is written on the main thread because the episodes are bound to the UI.
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    foreach (var episode in episodesToUpdate)
                    {
                        // On a miss continueResult stays null, which leads to the 0 and null
                        // values below.
                        continueContentResults.TryGetValue(episode.OriginEntityId, out var continueResult);
                        episode.WatchingProgress = continueResult?.ProgressPercent ?? 0;
                        episode.ProgressSeconds = continueResult?.ProgressSeconds;
                    }
                });
            }, OnBackCancellationToken);
        }

        /// <summary>
        /// A null or empty input leaves the current collection in place.
        /// </summary>
        private void SetSelectedGroupEpisodes(IEnumerable<UserTileEpisode> userTileEpisodes)
        {
            var episodesList = userTileEpisodes?.ToList();
            if (episodesList != null && episodesList.Any())
            {
                var talladexUserEpisodes = UpdateUserEpisodes(episodesList);
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    base.Model.SelectedGroupEpisodes =
                        new ThreadSafeObservableCollection<TalladexUserTileEpisodeModel>(talladexUserEpisodes);
                });
            }
        }

        /// <summary>
        /// Maps each episode and skips those whose PublishDate is still ahead of ServerTime.Now or
        /// whose EndPublishDate has already passed. The playing codename is resolved once, before
        /// the loop, and shared by every episode.
        /// </summary>
        private IList<TalladexUserTileEpisodeModel> UpdateUserEpisodes(List<UserTileEpisode> episodesList)
        {
            IList<TalladexUserTileEpisodeModel> talladexUserEpisodes = new List<TalladexUserTileEpisodeModel>();
            string playingAssetCodename = playerManagerService.PlayerScopeIsLife
                ? playerManagerService.Resolve<IPlayerInitializer>().GetPlaybackInfo().Codename
                : string.Empty;

            foreach (var episode in episodesList)
            {
                var talladexUserEpisode = mapper.Map<UserTileEpisode, TalladexUserTileEpisodeModel>(episode, true);
                if (talladexUserEpisode.PublishDate > ServerTime.Now
                    || talladexUserEpisode.EndPublishDate.HasValue &&
                    talladexUserEpisode.EndPublishDate.Value < ServerTime.Now)
                    continue;
                this.UpdateEpisodeTile(talladexUserEpisode, playingAssetCodename);
                // Compared against the last item of the unfiltered input. Example: with A, B and C
                // where C has expired, both A and B get a separator.
                talladexUserEpisode.IsSeparatorVisible = episode != episodesList.Last();
                talladexUserEpisodes.Add(talladexUserEpisode);
            }

            return talladexUserEpisodes;
        }

        /// <summary>
        /// Refreshes the existing models in place instead of remapping them. Expired items are
        /// gathered first and removed later, because removing them during the foreach would break
        /// the enumeration.
        /// </summary>
        private void UpdateSelectedGroup()
        {
            var group = base.Model.SelectedGroupEpisodes;
            if (group == null)
                return;
            var playingAssetCodename = playerManagerService.PlayerScopeIsLife
                ? playerManagerService.Resolve<IPlayerInitializer>().GetPlaybackInfo().Codename
                : string.Empty;

            var itemsToRemove = new List<TalladexUserTileEpisodeModel>();
            foreach (var episode in group)
            {
                if (episode.PublishDate > ServerTime.Now
                    || episode.EndPublishDate.HasValue && episode.EndPublishDate.Value < ServerTime.Now)
                {
                    itemsToRemove.Add(episode);
                    continue;
                }

                this.UpdateEpisodeTile(episode, playingAssetCodename);
            }

            // Removal is sent to the main thread because the collection is bound to the UI.
            MainThread.BeginInvokeOnMainThread(() =>
            {
                foreach (var item in itemsToRemove)
                {
                    group.Remove(item);
                }
            });
        }

        /// <summary>
        /// When no VOD tile has the episode's Id, the episode keeps its mapped values and gets no
        /// commands. IsWatched here means the episode is the one currently playing. Such an episode
        /// hides its play button and gets the Unavailable type.
        /// </summary>
        private void UpdateEpisodeTile(TalladexUserTileEpisodeModel talladexUserEpisode, string playingAssetCodename = null)
        {
            var assetData =
                episodesVodTiles?.FirstOrDefault(x => x.Id == talladexUserEpisode.Id);
            if (assetData == null)
            {
                return;
            }

            talladexUserEpisode.PremiereDate = assetData.PremiereDate;
            talladexUserEpisode.IsAllowedInRegion = assetData.IsAllowedInRegion;
            talladexUserEpisode.PlayEpisodeCommand = PlayEpisodeCommand;
            talladexUserEpisode.GoToEpisodeCommand = GoToEpisodeCommand;
            talladexUserEpisode.IsWatched = talladexUserEpisode.Codename == playingAssetCodename;
            // The play button also stays hidden when the tile's CanPlay is false.
            talladexUserEpisode.IsPlayButtonVisible = !talladexUserEpisode.IsWatched && assetData.CanPlay;
            talladexUserEpisode.PlayButtonColor = CalculateEpisodePlayButtonColor(assetData).ToHex();
            talladexUserEpisode.PlayButtonType =
                talladexUserEpisode.IsWatched ? PlayButtonType.Unavailable : PlayButtonType.Play;
        }
        
        /// <summary>
        /// Checks the page-level IsFreeAccess first. For free content the button is disabled when a
        /// logged-out user may not play as a guest, or when the region is not allowed. For other
        /// content it is disabled when the package or the region is not allowed. Both keys must
        /// exist in the application resources.
        /// </summary>
        private Color CalculateEpisodePlayButtonColor(TalladexAssetModel model)
        {
            if (Model.IsFreeAccess)
            {
                // && binds tighter than ||, so this reads as (logged out and no guest play) or not
                // allowed in region.
                if (!userManager.IsLoggedIn && !configurationContainer.Configuration.CanGuestPlay ||
                     !model.IsAllowedInRegion)
                {
                    return (Color) Application.Current.Resources["ColorOverlayContrastDisabled"];
                }

                return (Color) Application.Current.Resources["ColorSecondary"];
            }

            if (!model.IsAllowedInPackage || !model.IsAllowedInRegion)
            {
                return (Color) Application.Current.Resources["ColorOverlayContrastDisabled"];
            }

            return (Color) Application.Current.Resources["ColorSecondary"];
        }

        /// <summary>
        /// Idempotent: a second call returns at once. The flag it sets is also read by
        /// CanExecutePlayCommand.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposed)
                return;
            disposed = true;
            base.Dispose(disposing);
        }

        /// <summary>
        /// Supplied by navigation. It is the source, matched by Id, for play eligibility and tile
        /// data.
        /// </summary>
        private List<TalladexAssetModel> episodesVodTiles;

        private bool disposed;

        /// <summary>
        /// Set while the filter modal flow runs, to gate ShowGroupFilterCommand.
        /// </summary>
        private bool isBusy;

        private PermissionResponse assetPermission;

        /// <summary>
        /// Group title of the episode to play, used as the fallback default filter.
        /// </summary>
        private string episodeToPlayGroupTitle;
    }
}
