/*
 * Backs the small TV guide shown over the player, with two tabs: a now-on-TV list fed by the
 * MiniTvGuideByHoursRepository and a per-channel guide fed by the MiniTvGuideByChannelsRepository.
 * Each tab's repository is filled the first time that tab is opened and then flagged so later
 * switches skip that load. SetParameter records the playing channel's codename, which both tabs
 * use to select a channel and the index properties use to find scroll positions. The index
 * properties read fresh page data from a short-lived realm on every read, and the view supplies
 * the scroll callbacks that the tab methods invoke.
 */
using System.Collections.Generic;
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Autofac;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Infrastructure;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Portable.Repositories;
using VellaTix.Sdk.Portable.RealmDb;
using VellaTix.Sdk.XF.Controllers;
using VellaTix.Sdk.XF.Pages;
using VellaTix.Sdk.XF.Services;
using Xamarin.Forms;
using HourMinuteModel = VellaTix.Sdk.Portable.Models.HourMinuteModel;

namespace VellaTix.Sdk.XF.ViewModels
{
    public class TvGuideOnPlayerViewModel : BaseController<MiniTvGuideByModel>, IEpgOnPlayerPage
    {
        #region Fields

        private readonly IServerTime serverTime;
        private readonly ITvGuideRepository tvGuideByHours;
        private readonly ITvGuideRepository tvGuideByChannels;
        private readonly ILiveDataDb liveDataDb;
        private readonly IDayFormatService dayFormatService;
        /// <summary>
        /// True only while ChangeTabToTvGuide sets TabIndex, so a tab change triggered
        /// synchronously by that assignment returns early instead of re-entering.
        /// </summary>
        private bool isTabLoading;
        /// <summary>
        /// Whether each tab's repository has had its hours, channels and days filled; once true,
        /// that tab's first-time load is skipped.
        /// </summary>
        private bool isTvGuideByHoursRepositoryLoaded;
        private bool isTvGuideByChannelsRepositoryLoaded;
        private ICommand closeEpgOnPlayerPopupCommand;
        private ICommand changeTabToNowOnTvCommand;
        private ICommand changeTabToTvGuideCommand;
        private Action channelListScrollToCurrentChannelAction;
        private Action programListScrollToCurrentAction;
        private Action nowOnTvScrollToCurrentChannel;
        #endregion

        #region Constructors

        public TvGuideOnPlayerViewModel(
            IServerTime serverTime,
            ILifetimeScope lifetimeScope,
            ILiveDataDb liveDataDb,
            INavigationService navigationService,
            IAnalyticsService analyticsService,
            IDayFormatService dayFormatService)
        {
            this.serverTime = serverTime;
            this.liveDataDb = liveDataDb;
            this.dayFormatService = dayFormatService;
            tvGuideByHours = lifetimeScope.Resolve<MiniTvGuideByHoursRepository>();
            tvGuideByChannels = lifetimeScope.Resolve<MiniTvGuideByChannelsRepository>();
            // Each tab keeps its own page record, read through realms opened here.
            Model.ByHoursLiveData = tvGuideByHours.GetPageLiveData(this.liveDataDb.GetRealm());
            Model.ByChannelsLiveData = tvGuideByChannels.GetPageLiveData(this.liveDataDb.GetRealm());

            CloseEpgOnPlayerPopupCommand = new Command(async () => { await navigationService.NavigationPopups.ClosePopupAsync(); });

            ChangeTabToNowOnTvCommand = new Command(async () =>
            {
                analyticsService.SendEvent("shortEPG", "Click", "Now on tv screen");
                await ChangeTabToNowOnTv();
            });

            ChangeTabToTvGuideCommand = new Command(async () =>
            {
                analyticsService.SendEvent("shortEPG", "Click", "TV Guide screen");
                await ChangeTabToTvGuide();
            });

            // Model.LiveData is pointed at the by-channels record, the same record held in
            // ByChannelsLiveData.
            Model.LiveData = tvGuideByChannels.GetPageLiveData(this.liveDataDb.GetRealm());
            isTvGuideByChannelsRepositoryLoaded = false;
            isTvGuideByHoursRepositoryLoaded = false;
        }

        #endregion

        #region Properties

        public ICommand CloseEpgOnPlayerPopupCommand
        {
            get => closeEpgOnPlayerPopupCommand;
            set
            {
                if (Equals(closeEpgOnPlayerPopupCommand, value))
                {
                    return;
                }

                closeEpgOnPlayerPopupCommand = value;
                OnPropertyChanged(nameof(CloseEpgOnPlayerPopupCommand));
            }
        }

        public ICommand ChangeTabToNowOnTvCommand
        {
            get => changeTabToNowOnTvCommand;
            set
            {
                if (Equals(changeTabToNowOnTvCommand, value))
                {
                    return;
                }
                changeTabToNowOnTvCommand = value;
                OnPropertyChanged(nameof(ChangeTabToNowOnTvCommand));
            }
        }
      
        public ICommand ChangeTabToTvGuideCommand
        {
            get => changeTabToTvGuideCommand;
            set
            {
                if (Equals(changeTabToTvGuideCommand, value))
                {
                    return;
                }

                changeTabToTvGuideCommand = value;
                OnPropertyChanged(nameof(ChangeTabToTvGuideCommand));
            }
        }

        /// <summary>
        /// Position of the programme on air in the guide tab's list (the page scrolls to it);
        /// 0 when none is on air.
        /// </summary>
        public int IndexTvGuideSelected
        {
            // Server time is compared with each programme's half-open interval, so at 21:00 a
            // 20:00–21:00 programme no longer matches but one starting at 21:00 does.
            get
            {
                var now = serverTime.Now;
                return ReadIndex(tvGuideByChannels, data => IndexOf(data.ProgramItems, x => x.Start <= now && now < x.Stop));
            }
        }

        /// <summary>
        /// Position of the selected channel in the guide tab's channel list.
        /// </summary>
        public int IndexChannelOnTvSelected =>
            ReadIndex(tvGuideByChannels, data => IndexOf(data.AvailableChannels, x => data.SelectedChannel != null && x.Id == data.SelectedChannel.Id));

        /// <summary>
        /// Position of the playing channel (Model.CurrentChannelCodename) in the now-on-TV list
        /// (one programme per channel).
        /// </summary>
        public int IndexNowOnTvSelected =>
            ReadIndex(tvGuideByHours, data => IndexOf(
                data.ProgramItems,
                x => !string.IsNullOrEmpty(Model.CurrentChannelCodename) && (x.ChannelLiveData?.Codename ?? x.Codename) == Model.CurrentChannelCodename));

        /// <summary>
        /// Opens a realm for the read and clamps a missing match to 0: IndexOf returning -1 gives
        /// 0, so the list scrolls to its first row.
        /// </summary>
        private int ReadIndex(ITvGuideRepository repository, Func<TvGuideLiveData, int> read)
        {
            using (var realm = liveDataDb.GetRealm())
            {
                return Math.Max(0, read(repository.GetPageLiveData(realm)));
            }
        }

        /// <summary>
        /// Linear scan returning the first matching position, or -1 when no item matches or the
        /// list is empty.
        /// </summary>
        private static int IndexOf(IList<AssetLiveData> items, Func<AssetLiveData, bool> match)
        {
            for (var i = 0; i < items.Count; i++)
            {
                if (match(items[i]))
                {
                    return i;
                }
            }

            return -1;
        }

        public Action ChannelListScrollToCurrentChannelAction
        {
            get => channelListScrollToCurrentChannelAction;
            set
            {
                if (Equals(channelListScrollToCurrentChannelAction, value))
                {
                    return;
                }

                channelListScrollToCurrentChannelAction = value;
                OnPropertyChanged(nameof(ChannelListScrollToCurrentChannelAction));
            }
        }

        public Action ProgramListScrollToCurrentAction
        {
            get => programListScrollToCurrentAction;
            set
            {
                if (Equals(programListScrollToCurrentAction, value))
                {
                    return;
                }

                programListScrollToCurrentAction = value;
                OnPropertyChanged(nameof(ProgramListScrollToCurrentAction));
            }
        }

        public Action NowOnTvScrollToCurrentChannel
        {
            get => nowOnTvScrollToCurrentChannel;
            set
            {
                if (Equals(nowOnTvScrollToCurrentChannel, value))
                {
                    return;
                }

                nowOnTvScrollToCurrentChannel = value;
                OnPropertyChanged(nameof(NowOnTvScrollToCurrentChannel));
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Hours are filled first and synchronously, then channels and days load in parallel; the
        /// method completes only when both have finished.
        /// </summary>
        private async Task LoadTvGuideData(ITvGuideRepository tvGuideRepository)
        {
            tvGuideRepository.FillHours();

            await Task.WhenAll(
                    tvGuideRepository.FillAvailableChannelsAsync(),
                    tvGuideRepository.FillAvailableDaysAsync())
                .ConfigureAwait(false);
        }
        
        /// <summary>
        /// Returns at once when that tab is already active. On the first visit it loads guide data
        /// on a thread-pool thread, selects the playing channel and sets CurrentDay from the server
        /// date; on every visit it then reloads today's programmes for that channel and scrolls the
        /// channel list.
        /// </summary>
        public async Task ChangeTabToTvGuide()
        {
            if (isTabLoading || Model.ActiveTab == ActiveTab.TvGuide)
            {
                return;
            }

            Model.ActiveTab = ActiveTab.TvGuide;
            Model.IsTvGuideTabActive = true;
            Model.IsNowOnTvTabActive = false;

            // The guard is set only around the TabIndex assignment, which is the step that can
            // lead back into the tab commands.
            isTabLoading = true;
            Model.TabIndex = 1;
            isTabLoading = false;

            if (!isTvGuideByChannelsRepositoryLoaded)
            {
                StartDataLoad(true);

                await Task.Run(async () =>
                {
                    await LoadTvGuideData(tvGuideByChannels);
                    // An empty string is passed when no channel codename has been set.
                    tvGuideByChannels.UpdateSelectedChannel(Model.CurrentChannelCodename ?? string.Empty);
                    Model.CurrentDay = serverTime.Now.Date.ToString(dayFormatService.GetFullDateFormat());
                });

                FinishDataLoad();
                isTvGuideByChannelsRepositoryLoaded = true;
            }

            // Runs on every switch to this tab, not only the first, so the guide shows today's
            // programmes for the playing channel each time.
            await SelectChannelAsync(Model.CurrentChannelCodename).ConfigureAwait(false);
            ChannelListScrollToCurrentChannelAction?.Invoke();
        }

        /// <summary>
        /// A null or empty codename does nothing; otherwise it loads the channel's programmes for
        /// the current server day, pauses 100 ms, ends the loading state and scrolls the programme
        /// list.
        /// </summary>
        public async Task SelectChannelAsync(string? codename)
        {
            if (string.IsNullOrEmpty(codename))
            {
                return;
            }

            StartDataLoad(true);

            // serverTime.Now.Date keeps only the date part, so the guide always covers today by
            // server time.
            await tvGuideByChannels.UpdateTvGuideByChannelsAsync(codename, serverTime.Now.Date);

            await Task.Delay(100).ConfigureAwait(false);

            FinishDataLoad();
            ProgramListScrollToCurrentAction?.Invoke();
        }

        /// <summary>
        /// On the first visit it fills the by-hours repository, selects the playing channel and
        /// loads the prime time matching the current server time; on every visit it then scrolls
        /// the now-on-TV list to the playing channel.
        /// </summary>
        private async Task ChangeTabToNowOnTv()
        {
            if (isTabLoading || Model.ActiveTab == ActiveTab.NowOnTv)
            {
                return;
            }

            Model.IsTvGuideTabActive = false;
            Model.IsNowOnTvTabActive = true;
            Model.ActiveTab = ActiveTab.NowOnTv;
            Model.TabIndex = 0;

            if (!isTvGuideByHoursRepositoryLoaded)
            {
                StartDataLoad(true);

                await Task.Run(async () =>
                {
                    await LoadTvGuideData(tvGuideByHours);
                    tvGuideByHours.UpdateSelectedChannel(Model.CurrentChannelCodename ?? string.Empty);

                    await tvGuideByHours.UpdateTvGuideByPrimeTimeAsync(
                        HourMinuteModel.PrimeTimeNow(serverTime),
                        false,
                        true); 
                });

                FinishDataLoad();
                isTvGuideByHoursRepositoryLoaded = true;
                // The 100 ms pause runs only after the first load, before the scroll callback is
                // invoked.
                await Task.Delay(100).ConfigureAwait(false);
            }

            NowOnTvScrollToCurrentChannel?.Invoke();
        }

        /// <summary>
        /// Only a non-blank string is accepted; anything else keeps the codename already set.
        /// </summary>
        public void SetParameter(object parameter)
        {
            if (!(parameter is string inputCodename) || string.IsNullOrWhiteSpace(inputCodename))
            {
                return;
            }

            Model.CurrentChannelCodename = inputCodename;
        }

        #endregion
    }
}
