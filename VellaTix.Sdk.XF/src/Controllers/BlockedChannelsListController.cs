/*
 * Lists every EPG channel with a blocked toggle and stores the blocked set as the LockedChannels
 * playlist. On appearing, it syncs the channels and the playlist together. It then builds the list
 * on the main thread by matching each channel's Codename against the playlist. Taps flip a
 * channel's IsBlocked, and the IsMasterDetailSettingsPageEnabled resource picks the mode: when
 * true, every tap saves the whole blocked set; when false, nothing is saved until the positive
 * button, and a successful save closes the modal. The negative button closes the modal without
 * saving.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Portable.Extensions;
using VellaTix.Sdk.Portable.Repositories;
using VellaTix.Sdk.Portable.RealmDb;
using VellaTix.Sdk.Portable.Utils;
using VellaTix.Sdk.XF.Models;
using VellaTix.Sdk.XF.Services;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Controllers
{
    public class BlockedChannelsListController : BaseController<BlockedChannelsListModel>, IAppearingAsync
    {
        private readonly IPlaylistDtoRepository playlistDtoRepository;
        private readonly IEpgDtoRepository epgDtoRepository;
        private readonly ITilesDtoDb tilesDtoDb;
        protected readonly INavigationService navigationService;

        private readonly bool isMasterDetailSettingsPageEnabled;

        private ICommand closeAlertNegativeCommand;
        private ICommand closeAlertPositiveCommand;
        private ICommand channelItemTapCommand;

        private bool isPositiveButtonEnabled = true;

        public BlockedChannelsListController(
            IPlaylistDtoRepository playlistDtoRepository,
            IEpgDtoRepository epgDtoRepository,
            ITilesDtoDb tilesDtoDb,
            INavigationService navigationService)
        {
            this.playlistDtoRepository = playlistDtoRepository;
            this.epgDtoRepository = epgDtoRepository;
            this.tilesDtoDb = tilesDtoDb;
            this.navigationService = navigationService;

            // Read once at construction, so the save mode is fixed for this controller's lifetime.
            isMasterDetailSettingsPageEnabled = Application.Current.Resources.GetResourceOrDefault<bool>("IsMasterDetailSettingsPageEnabled");
            SetCommands();
        }

        /// <summary>
        /// if the Button is Enabled or Disabled
        /// </summary>
        public bool IsPositiveButtonEnabled
        {
            get => isPositiveButtonEnabled;
            set
            {
                if (isPositiveButtonEnabled == value)
                    return;
                isPositiveButtonEnabled = value;
                OnPropertyChanged(nameof(IsPositiveButtonEnabled));
            }
        }

        /// <summary>
        /// Actions that must be done when view is completely visible
        /// </summary>
        public async Task OnAppearingAsync()
        {
            StartDataLoad(true);
            // Both syncs run concurrently; if either throws, WhenAll rethrows and neither FillData
            // nor FinishDataLoad runs.
            await Task.WhenAll(
                epgDtoRepository.SyncChannelsAsync(null),
                playlistDtoRepository.SyncContentListAsync(PlaylistType.LockedChannels, false))
                .ConfigureAwait(false);

            // ConfigureAwait(false) may leave this continuation off the main thread, and FillData
            // asserts the main thread, so it is posted there; the post is not awaited before
            // FinishDataLoad.
            MainThread.BeginInvokeOnMainThread(FillData);
            FinishDataLoad();
        }


        /// <summary>
        /// Negative button click Command
        /// </summary>
        public ICommand CloseAlertNegativeCommand
        {
            get => closeAlertNegativeCommand;
            private set
            {
                if (object.Equals(closeAlertNegativeCommand, value))
                    return;
                closeAlertNegativeCommand = value;
                OnPropertyChanged(nameof(CloseAlertNegativeCommand));
            }
        }

        /// <summary>
        /// Positive button click Command
        /// </summary>
        public ICommand CloseAlertPositiveCommand
        {
            get => closeAlertPositiveCommand;
            private set
            {
                if (object.Equals(closeAlertPositiveCommand, value))
                    return;
                closeAlertPositiveCommand = value;
                OnPropertyChanged(nameof(CloseAlertPositiveCommand));
            }
        }

        /// <summary>
        /// channel Item Tap Command
        /// </summary>
        public ICommand ChannelItemTapCommand
        {
            get => channelItemTapCommand;
            private set
            {
                if (object.Equals(channelItemTapCommand, value))
                    return;
                channelItemTapCommand = value;
                OnPropertyChanged(nameof(ChannelItemTapCommand));
            }
        }

        protected override void SetCommands()
        {
            base.SetCommands();

            CloseAlertNegativeCommand = new Command(async () =>
            {
                await CloseAlertNegativeActionAsync().ConfigureAwait(false);
            });

            CloseAlertPositiveCommand = new Command(async () =>
            {
                await CloseAlertPositiveActionAsync().ConfigureAwait(false);
            });

            ChannelItemTapCommand = new Command<object>(async (x) =>
            {
                await ChannelItemTapAsync(x).ConfigureAwait(false);
            });
        }

        /// <summary>
        /// Toggles the blocked state of the tapped channel
        /// </summary>
        private async Task ChannelItemTapAsync(object parameter)
        {
            // Any parameter that is not a BlockedChannelModel, null included, is ignored and
            // nothing is saved.
            if (!(parameter is BlockedChannelModel blockedChannelModel))
                return;

            blockedChannelModel.IsBlocked = !blockedChannelModel.IsBlocked;
            if (isMasterDetailSettingsPageEnabled)
            {
                // The save replaces the whole playlist, so it gets every blocked channel, not just
                // the tapped one: with A already blocked, tapping B saves [A, B], and tapping A
                // next saves [B].
                var selectedChannels = Model.ChannelList.Where(c => c.IsBlocked);
                await SaveChangesAsync(selectedChannels).ConfigureAwait(false);
            }
        }


        /// <summary>
        /// Save channels
        /// </summary>
        private async Task SaveChangesAsync(IEnumerable<BlockedChannelModel> selectedChannels)
        {
            IsLoadingIndicatorVisible = true;
            // The positive button is disabled during the save to block a second concurrent save.
            // It is re-enabled when the save ends, also when it throws.
            IsPositiveButtonEnabled = false;

            try
            {
                // A null sequence saves an empty array, which leaves the playlist empty; each
                // channel is stored only by its Id and Codename. A deferred Where query passed in
                // is evaluated here, so it reflects IsBlocked at save time.
                await playlistDtoRepository.SetContentsListAsync(
                    PlaylistType.LockedChannels,
                    selectedChannels?.Select(x => new EntityIdentifier { Id = x.Id, Codename = x.Codename }).ToArray()
                    ?? Array.Empty<EntityIdentifier>()).ConfigureAwait(false);

                // Sent only after the write completes without throwing, with this controller as
                // the sender.
                MessagingCenter.Send(this, "UpdateBlockedChannelCount");

                // If the Model save is performed from the popup, then we close it
                if (!isMasterDetailSettingsPageEnabled)
                    await CloseAlertNegativeActionAsync().ConfigureAwait(false);
            }
            finally
            {
                IsLoadingIndicatorVisible = false;
                IsPositiveButtonEnabled = true;
            }
        }

        /// <summary>
        /// Fill list data
        /// </summary>
        private void FillData()
        {
            ThreadUtil.AssertMainThread();

            // The realm returned with the channels is passed to GetContentListDto so the playlist
            // is read through that same realm.
            var (realm, epgChannels) = epgDtoRepository.GetChannels(true, null);

            var playlistDto = playlistDtoRepository.GetContentListDto(PlaylistType.LockedChannels, realm);
            // A channel is blocked when its Codename is a key in the playlist dictionary; a null
            // Codename is looked up as the empty string, and a missing playlist leaves every
            // channel unblocked. Rows are sorted by Name.
            var orderedEnumerable = epgChannels?.Select(c => new BlockedChannelModel
            {
                Id = c.OriginEntityId,
                Name = c.Title,
                Codename = c.Codename,
                IsBlocked = playlistDto?.PlaylistDictionary.ContainsKey(c.Codename ?? string.Empty) ?? false
            }).OrderBy(c => c.Name);

            // The whole collection is replaced on every appearance, so toggles that were not saved
            // are dropped.
            Model.ChannelList = new ThreadSafeObservableCollection<BlockedChannelModel>(orderedEnumerable);
        }

        /// <summary>
        /// AlertNegative Close method
        /// </summary>
        private async Task CloseAlertNegativeActionAsync()
        {
            // Closes without saving; in popup mode, toggles made since opening are not persisted.
            await navigationService.NavigationModals
                .CloseModalAsync()
                .ConfigureAwait(false);
        }

        /// <summary>
        /// AlertPositive Close method
        /// </summary>
        private async Task CloseAlertPositiveActionAsync()
        {
            // In popup mode the save also closes the modal; in settings mode it only writes the
            // current blocked set again.
            IEnumerable<BlockedChannelModel> selectedChannels = Model.ChannelList.Where(c => c.IsBlocked);
            await SaveChangesAsync(selectedChannels).ConfigureAwait(false);
        }
    }
}
