/*
 * Drives the by-channels TV guide page, which shows one selected channel's programmes, tracks the
 * programme on air, and lets the user toggle the channel as a favourite or play the current
 * programme. Page state lives in a Realm-backed TvGuideLiveData record from the resolved
 * TvGuideByChannelsRepository, and methods open short-lived realms to read or write it.
 * SetParameter, called on navigation, writes the chosen channel and may keep a day taken from the
 * by-hours guide, which the next UpdateTvGuideAsync uses once. After each update the view's scroll
 * and favourites callbacks run on the main thread, so the view should assign those Action
 * properties before an update runs.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Autofac;
using VellaTix.Sdk.Abstractions.Commands;
using VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects.Tiles;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Infrastructure;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Data;
using VellaTix.Sdk.Portable.Extensions;
using VellaTix.Sdk.Portable.Repositories;
using VellaTix.Sdk.Portable.Repositories.LiveData;
using VellaTix.Sdk.Portable.RealmDb;
using VellaTix.Sdk.Portable.Services;
using VellaTix.Sdk.XF.Controllers;
using VellaTix.Sdk.XF.Commands;
using VellaTix.Sdk.XF.Services;
using Realms;
using Xamarin.Essentials;
using Xamarin.Forms;
using ActiveTab = VellaTix.Sdk.Abstractions.Data.ActiveTab;
using HourMinuteModel = VellaTix.Sdk.Portable.Models.HourMinuteModel;

namespace VellaTix.Sdk.XF.ViewModels
{
    /// <summary>
    /// Relies on the base class for Model, serverTime, liveDataDb and tvGuideRepository; the
    /// constructor points tvGuideRepository at the by-channels repository, so all shared base-class
    /// logic works on by-channels data.
    /// </summary>
    public class TvGuideByChannelsViewModel : TvGuideBaseViewModel, INavigationParameter, IAppearingAsync
    {
        #region Fields

        /// <summary>
        /// Day read from the by-hours page record in SetParameter, or null when none is pending;
        /// UpdateTvGuideAsync uses it once in place of its own date argument and then clears it.
        /// </summary>
        private DateTime? selectedDateTimeFromParams;
        private readonly ILifetimeScope lifetimeScope;
        private readonly ITilesDtoDb tilesDtoDb;
        private readonly ILiveDataRepository liveDataRepository;
        private readonly IAssetNavigationService assetNavigationService;
        /// <summary>
        /// Both commands come from the factory by name through an `as` cast, so either can be null
        /// if the factory returns another type; every use checks for null first.
        /// </summary>
        private readonly ToggleFavoriteCommand toggleFavoriteCommand;
        private readonly PlayAssetCommand playAssetCommand;
        /// <summary>
        /// Scroll and refresh callbacks that the view assigns; UpdateTvGuideAsync calls them on the
        /// main thread after each update.
        /// </summary>
        private Action programListScrollToCurrentAction;
        private Action<HourMinuteModel> programListScrollToHourAction;
        private Action channelListScrollToSelectedActionOnMainThread;
        private Action favoritesStatusUpdatedAction;
        private ICommand favouriteIconClickedCommand;
        private ICommand goToNextChannnelViewCommand;
        private ICommand goToPreviousChannnelViewCommand;
        private ICommand playTapCommand;

        #endregion

        #region Constructors

        public TvGuideByChannelsViewModel(
            IServerTime serverTime,
            ITilesDtoDb tilesDtoDb,
            ILiveDataRepository liveDataRepository,
            IConfigurationContainer<TalladexSdkConfiguration> configurationContainer,
            IContextMenuService contextMenuService,
            IChannelsListFilter channelsListFilter,
            INavigationService navigationService,
            ILiveDataDb liveDataDb,
            ILocalizationService localizationService,
            IStringsService stringsService,
            ILifetimeScope lifetimeScope,
            IAssetNavigationService assetNavigationService,
            IPrimeTimeService primeTimeService,
            IDayFormatService dayFormatService) : base(
            serverTime,
            configurationContainer,
            contextMenuService,
            channelsListFilter,
            navigationService,
            liveDataDb,
            localizationService,
            stringsService,
            primeTimeService,
            dayFormatService)
        {
            // Resolved from the lifetime scope and stored in the base-class field, so base-class
            // updates and GetPageLiveData both act on the by-channels page record.
            tvGuideRepository = lifetimeScope.Resolve<TvGuideByChannelsRepository>();
            var factory = lifetimeScope.Resolve<ICommandFactory>();

            toggleFavoriteCommand = factory.GetCommand(nameof(ToggleFavoriteCommand), lifetimeScope) as ToggleFavoriteCommand;
            playAssetCommand = factory.GetCommand(nameof(PlayAssetCommand), lifetimeScope) as PlayAssetCommand;
            this.tilesDtoDb = tilesDtoDb;
            this.liveDataRepository = liveDataRepository;
            this.assetNavigationService = assetNavigationService;
            // Model.LiveData keeps the page record read through a realm opened here; other methods
            // open their own realms to read or write the same record.
            Model.LiveData = tvGuideRepository.GetPageLiveData(this.liveDataDb.GetRealm());
        }

        #endregion

        #region Properties

        public Action ProgramListScrollToCurrentAction
        {
            get => programListScrollToCurrentAction;
            set
            {
                // An equal value returns early, so reassigning the same delegate raises no
                // PropertyChanged and bindings are not refreshed for nothing; the other property
                // setters here follow the same rule.
                if (Equals(programListScrollToCurrentAction, value))
                {
                    return; 
                }
                programListScrollToCurrentAction = value;
                OnPropertyChanged(nameof(ProgramListScrollToCurrentAction));
            }
        }

        public Action<HourMinuteModel> ProgramListScrollToHourAction
        {
            get => programListScrollToHourAction;
            set
            {
                if (Equals(programListScrollToHourAction, value))
                {
                    return; 
                }
                programListScrollToHourAction = value;
                OnPropertyChanged(nameof(ProgramListScrollToHourAction));
            }
        }

        public Action ChannelListScrollToSelectedActionOnMainThread
        {
            get => channelListScrollToSelectedActionOnMainThread;
            set
            {
                if (Equals(channelListScrollToSelectedActionOnMainThread, value))
                {
                    return; 
                }
                channelListScrollToSelectedActionOnMainThread = value;
                OnPropertyChanged(nameof(ChannelListScrollToSelectedActionOnMainThread));
            }
        }

        public Action FavoritesStatusUpdatedAction
        {
            get => favoritesStatusUpdatedAction;
            set
            {
                if (Equals(favoritesStatusUpdatedAction, value))
                {
                    return; 
                }
                favoritesStatusUpdatedAction = value;
                OnPropertyChanged(nameof(FavoritesStatusUpdatedAction));
            }
        }

        /// <summary>
        /// Only an AssetLiveData parameter has any effect; any other type, or null, leaves the
        /// selected channel and pending day untouched.
        /// </summary>
        public void SetParameter(object parameter)
        {
            if (parameter is AssetLiveData assetLiveData)
            {
                using (var realm = liveDataDb.GetRealm())
                {
                    // Realm objects may only be changed inside a write transaction, so the
                    // selected channel is set through realm.Write.
                    realm.Write(() =>
                    {
                        Model.LiveData.SelectedChannel = assetLiveData;
                    });

                    // Reads the page record stored under the by-hours key, so a day chosen in the
                    // by-hours guide carries over; if that record or its day is missing, no day is
                    // kept and the next update uses the caller's date.
                    var keyTvGuide = realm.Find<TvGuideLiveData>("ByHoursKeyId");

                    if (keyTvGuide?.SelectedDay != null)
                    {
                        selectedDateTimeFromParams = keyTvGuide.SelectedDay.DateTime;
                    }
                }
            }
        }

        public ICommand FavouriteIconClickedCommand
        {
            get => favouriteIconClickedCommand;
            set
            {
                if (Equals(favouriteIconClickedCommand, value))
                {
                    return;
                }

                favouriteIconClickedCommand = value;
                OnPropertyChanged(nameof(FavouriteIconClickedCommand));
            }
        }

        public ICommand GoToNextChannnelViewCommand
        {
            get => goToNextChannnelViewCommand;
            private set
            {
                if (Equals(goToNextChannnelViewCommand, value))
                {
                    return;
                }

                goToNextChannnelViewCommand = value;
                OnPropertyChanged(nameof(GoToNextChannnelViewCommand));
            }
        }

        public ICommand GoToPreviousChannnelViewCommand
        {
            get => goToPreviousChannnelViewCommand;
            private set
            {
                if (Equals(goToPreviousChannnelViewCommand, value))
                {
                    return;
                }

                goToPreviousChannnelViewCommand = value;
                OnPropertyChanged(nameof(GoToPreviousChannnelViewCommand));
            }
        }

        public ICommand PlayTapCommand
        {
            get => playTapCommand;
            private set
            {
                if (Equals(playTapCommand, value))
                {
                    return;
                }

                playTapCommand = value;
                OnPropertyChanged(nameof(PlayTapCommand));
            }
        }

        #endregion

        #region Methods

        protected override void SetCommands()
        {
            base.SetCommands();

            // The toggle acts on the currently selected channel; FavoritesStatusUpdatedAction runs
            // even when the command is null, so the view still refreshes its icon.
            FavouriteIconClickedCommand = new Command(async () =>
            {
                if (toggleFavoriteCommand != null)
                {
                    await toggleFavoriteCommand.ExecuteAsync(Model.LiveData.SelectedChannel);
                }
                FavoritesStatusUpdatedAction?.Invoke();
            });

            // Task.Run moves playback start off the UI thread; PlayLiveAsync opens its own realm
            // for that thread.
            PlayTapCommand = new Command(async () =>
            {
                await Task.Run(PlayLiveAsync);
            });
        }

        /// <summary>
        /// Order matters: the repository reloads the channel's programmes, UpdateCurrentAudition
        /// then finds the programme on air in them, and only after a 100 ms pause are the scroll
        /// and favourites callbacks queued on the main thread. newHourMinute is not used by this
        /// override.
        /// </summary>
        public override async Task UpdateTvGuideAsync(
            string? newChannelCodename = null,
            DateTime? newDateTime = null,
            HourMinuteModel? newHourMinute = null)
        {
            // A pending day from SetParameter replaces the caller's newDateTime; clearing it means
            // that if two updates follow one navigation, only the first uses the carried-over day
            // and the second uses its own argument.
            if (selectedDateTimeFromParams.HasValue)
            {
                newDateTime = selectedDateTimeFromParams;
                selectedDateTimeFromParams = null;
            }

            // After ConfigureAwait(false) the rest of the method may continue on a thread-pool
            // thread, which is why the view callbacks below are passed through
            // BeginInvokeOnMainThread.
            await tvGuideRepository.UpdateTvGuideByChannelsAsync(newChannelCodename, newDateTime).ConfigureAwait(false);

            UpdateCurrentAudition();

            await Task.Delay(100).ConfigureAwait(false);

            MainThread.BeginInvokeOnMainThread(() =>
            {
                // ReSharper disable once PossibleNullReferenceException
                ChannelListScrollToSelectedActionOnMainThread();

                ProgramListScrollToCurrentAction();

                FavoritesStatusUpdatedAction?.Invoke();
            });
        }

        /// <summary>
        /// Finds the programme on air on the selected channel and stores it as CurrentProgram, the
        /// asset PlayLiveAsync plays. When no channel is selected or nothing is on air it returns
        /// without writing, so CurrentProgram keeps its earlier value.
        /// </summary>
        private void UpdateCurrentAudition()
        {
            string? selectedChannel;
            DateTimeOffset now;
            TvGuideLiveData pageLiveData;
            AssetLiveData? asset;

            using (var realm = liveDataDb.GetRealm())
            {
                pageLiveData = tvGuideRepository.GetPageLiveData(realm);
                selectedChannel = pageLiveData.SelectedChannel?.Codename;

                if (string.IsNullOrWhiteSpace(selectedChannel))
                {
                    return;
                }

                // Server time is compared with each programme's half-open interval: a programme
                // from 20:00 to 21:00 matches at 20:00 but not at 21:00, so at a boundary only the
                // next programme matches.
                now = serverTime.Now;

                // The programme on air is looked up among the selected channel's programmes that
                // the repository loaded into ProgramItems (the guide's current day).
                asset = pageLiveData.ProgramItems.FirstOrDefault(x => x.Start <= now && now < x.Stop);

                if (asset == null)
                {
                    Logger.WriteLine($"Cannot find current tile for channel {selectedChannel}");
                    return;
                }

                // The record is changed inside a write transaction on the same realm it was read
                // from.
                realm.Write(() =>
                {
                    pageLiveData.CurrentProgram = asset;
                });
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread via PlayTapCommand, so it opens its own realm rather than
        /// reusing one from another thread; the finally block disposes it even when the command
        /// throws. It plays the CurrentProgram last stored by UpdateCurrentAudition.
        /// </summary>
        private async Task PlayLiveAsync()
        {
            if (playAssetCommand == null)
            {
                return;
            }

            var liveDataRealm = liveDataDb.GetRealm();

            try
            {
                var pageLiveData = tvGuideRepository.GetPageLiveData(liveDataRealm);
                await playAssetCommand.ExecuteAsync(pageLiveData.CurrentProgram);

            }
            finally
            {
                liveDataRealm?.Dispose();
            }
        }

        #endregion
    }
}
