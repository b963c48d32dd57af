/*
 * Drives a TV guide screen backed by a Realm page-state record reached through the TV guide
 * repository. Each time the page appears, the data is refilled on a background thread, the
 * selected channel is restored from Realm, the subclass's UpdateTvGuideAsync refreshes the guide,
 * and the date picker is rebuilt on the main thread. Date changes arrive through ChangeDateAsync
 * and are serialized by a semaphore. Prime-time selection moves the guide to an hour and scrolls
 * the hour list through a view-supplied action. Channel selection opens a modal, a page or a
 * context menu depending on platform and idiom, and disposal clears the stored selection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Realms;
using VellaTix.Sdk.Abstractions.Infrastructure;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Utils;
using ILiveDataDb = VellaTix.Sdk.Portable.RealmDb.ILiveDataDb;
using VellaTix.Sdk.Portable.Models;
using VellaTix.Sdk.Portable.Repositories;
using VellaTix.Sdk.Portable.Services;
using VellaTix.Sdk.XF.Controllers;
using VellaTix.Sdk.XF.Definitions;
using VellaTix.Sdk.XF.Models;
using VellaTix.Sdk.XF.Services;
using Xamarin.Essentials;
using Xamarin.Forms;
using TalladexSdkConfiguration = VellaTix.Sdk.Portable.Data.TalladexSdkConfiguration;

namespace VellaTix.Sdk.XF.ViewModels
{
    public abstract class TvGuideBaseViewModel : BaseController<TvGuideModel>, IAppearingAsync
    {
        private readonly SemaphoreSlim showChannelsSemaphore = new SemaphoreSlim(1, 1);
        /// <summary>
        /// Lets one date change run at a time, so overlapping picker events update the guide one
        /// after another.
        /// </summary>
        private readonly SemaphoreSlim changeDateSemaphore = new SemaphoreSlim(1, 1);

        /// <summary>
        /// Set once by Dispose. ChangeDateAsync checks it before and after waiting and skips
        /// Release once the semaphores are disposed.
        /// </summary>
        private bool disposed = false;
        /// <summary>
        /// True while ShowChannelsListAsync runs. The channel-select command's can-execute delegate
        /// returns its negation.
        /// </summary>
        private bool isBusy;
        /// <summary>
        /// Set when the Android channel modal opens and cleared each time the page appears again.
        /// </summary>
        private bool channelListDroidModalActive;
        protected readonly IServerTime serverTime;
        protected readonly IConfigurationContainer<TalladexSdkConfiguration> configurationContainer;
        private readonly IChannelsListFilter channelsListFilter;
        private readonly IContextMenuService contextMenuService;
        private readonly INavigationService navigationService;
        protected readonly ILiveDataDb liveDataDb;
        private readonly ILocalizationService localizationService;
        private readonly IStringsService stringsService;
        private readonly IPrimeTimeService primeTimeService;
        private IDayFormatService dayFormatService;

        protected ITvGuideRepository tvGuideRepository;

        /// <summary>
        /// Raised by InitializePrimeTimes with a copy of the prime-time names, only on the call
        /// that first fills the list.
        /// </summary>
        public event EventHandler<List<string>> PrimeTimesLoaded;

        public Action<int> SegmentSelected;

        /// <summary>
        /// Implemented by subclasses. OnAppearingAsync calls it with no arguments and
        /// ChangeDateAsync passes only newDateTime.
        /// </summary>
        public abstract Task UpdateTvGuideAsync(string newChannelCodename = null, DateTime? newDateTime = null, HourMinuteModel newHourMinute = null);

        private Action hourListScrollToSelectedActionOnMainThread;

        /// <summary>
        /// Set by the view and invoked on the main thread after a prime time is selected. Equals on
        /// delegates compares target and method, so assigning the same handler again raises no
        /// change.
        /// </summary>
        public Action HourListScrollToSelectedActionOnMainThread
        {
            get => hourListScrollToSelectedActionOnMainThread;
            set
            {
                if (Equals(hourListScrollToSelectedActionOnMainThread, value)) return;
                hourListScrollToSelectedActionOnMainThread = value;
                OnPropertyChanged(nameof(HourListScrollToSelectedActionOnMainThread));
            }
        }

        /// <summary>
        /// Stores the services, then calls StartDataLoad(true) and SetCommands, so the command
        /// properties are set before the constructor returns.
        /// </summary>
        public TvGuideBaseViewModel(
            IServerTime serverTime,
            IConfigurationContainer<TalladexSdkConfiguration> configurationContainer,
            IContextMenuService contextMenuService,
            IChannelsListFilter channelsListFilter,
            INavigationService navigationService,
            ILiveDataDb liveDataDb,
            ILocalizationService localizationService,
            IStringsService stringsService,
            IPrimeTimeService primeTimeService,
            IDayFormatService dayFormatService
        )
        {
            this.serverTime = serverTime;
            this.configurationContainer = configurationContainer;
            this.channelsListFilter = channelsListFilter;
            this.contextMenuService = contextMenuService;
            this.navigationService = navigationService;
            this.liveDataDb = liveDataDb;
            this.localizationService = localizationService;
            this.stringsService = stringsService;
            this.primeTimeService = primeTimeService;
            this.dayFormatService = dayFormatService;

            StartDataLoad(true);

            SetCommands();
        }

        private Action programListScrollToTopAction;

        public Action ProgramListScrollToTopAction
        {
            get => programListScrollToTopAction;
            set
            {
                if (Equals(programListScrollToTopAction, value)) return;
                programListScrollToTopAction = value;
                OnPropertyChanged(nameof(ProgramListScrollToTopAction));
            }
        }

        private bool isInMorePage;

        public bool IsInMorePage
        {
            get => isInMorePage;
            set
            {
                if (isInMorePage == value) return;
                isInMorePage = value;
                OnPropertyChanged(nameof(IsInMorePage));
            }
        }

        /// <summary>
        /// channelListDroidModalActive is reset synchronously. All remaining work runs on the
        /// thread pool, so callers get a task that completes after FinishDataLoad.
        /// </summary>
        public Task OnAppearingAsync()
        {
            channelListDroidModalActive = false;
            return Task.Run(async () =>
            {
                StartDataLoad(true);

                // Hours are filled first. Channels and days are filled concurrently, and both must
                // finish before the page live data is read below.
                tvGuideRepository.FillHours();
                await Task.WhenAll(
                    tvGuideRepository.FillAvailableChannelsAsync(),
                    tvGuideRepository.FillAvailableDaysAsync()).ConfigureAwait(false);

                // The codename is copied out as a string while the realm is open, because Realm
                // objects cannot be used after their instance is disposed. An unset channel, such
                // as after ResetModel, falls back to an empty string.
                using (var realm = liveDataDb.GetRealm())
                {
                    var tvGuideLiveData = tvGuideRepository.GetPageLiveData(realm);

                    tvGuideRepository.UpdateSelectedChannel(tvGuideLiveData.SelectedChannel?.ChannelLiveData?.Codename ?? string.Empty);
                }

                await UpdateTvGuideAsync();

                // Queued without waiting, so CurrentDay and FinishDataLoad can run before the date
                // picker has been updated.
                MainThread.BeginInvokeOnMainThread(UpdatePageOnMainThread);

                // Uses server time rather than the device clock, formatted with the full date
                // format.
                Model.CurrentDay = serverTime.Now.ToString(dayFormatService.GetFullDateFormat());

                FinishDataLoad();
            });
        }

        /// <summary>
        /// Base behaviour only rebuilds the date picker. Overrides run on the main thread as well.
        /// </summary>
        protected virtual void UpdatePageOnMainThread()
        {
            UpdateDatePickerOnMainThread();
        }

        //Czyścimy stan, żeby przy ponownie wejściu do widoku TvGuide widzieć jego aktualny stan dla telewizji -> zapisane w bazie ostatnio oglądany kanał i dzień, co oszczędza także czas ładowania konkretnego widoku TvGuide
        private void ResetModel()
        {
            // Changes to managed Realm objects must happen inside realm.Write. The hour index is
            // set to -1 together with the nulled channel and day.
            Logger.WriteLine("Reset TvGuide state");

            using (var realm = liveDataDb.GetRealm())
            {
                var liveData = tvGuideRepository.GetPageLiveData(realm);

                realm.Write(() =>
                {
                    liveData.SelectedChannel = null;
                    liveData.SelectedDay     = null;

                    liveData.SelectedHourIndex = -1;
                });
            }
        }

        #region Command

        private ICommand selectPrimeTimeCommand;

        public ICommand SelectPrimeTimeCommand
        {
            get => selectPrimeTimeCommand;
            private set
            {
                if (Equals(selectPrimeTimeCommand, value)) return;
                selectPrimeTimeCommand = value;
                OnPropertyChanged(nameof(SelectPrimeTimeCommand));
            }
        }

        private ICommand showChannelSelectTapCommand;

        public ICommand ShowChannelSelectTapCommand
        {
            get => showChannelSelectTapCommand;
            private set
            {
                if (Equals(showChannelSelectTapCommand, value)) return;
                showChannelSelectTapCommand = value;
                OnPropertyChanged(nameof(ShowChannelSelectTapCommand));
            }
        }

        /// <summary>
        /// Returns without change when no day is selected. On iOS, if the selected day is outside
        /// the available range, SelectedDateIos becomes null. Android only gets minimum, maximum
        /// and selected date, with the time part dropped.
        /// </summary>
        private void UpdateDatePickerOnMainThread()
        {
            ThreadUtil.AssertMainThread();

            if (Model.LiveData.SelectedDay == null)
                return;

            if (Device.RuntimePlatform == Device.iOS)
            {
                Model.DatePickerItemsIos = GetDatePickerItems(Model.LiveData.FirstAvailableDate, Model.LiveData.LastAvailableDate);
                Model.SelectedDateIos = Model.DatePickerItemsIos.FirstOrDefault(x => x.Date.Date == Model.LiveData.SelectedDay.DateTime.Date);
            }
            else
            {
                Model.DroidMinimumDate = Model.LiveData.FirstAvailableDate;
                Model.DroidMaximumDate = Model.LiveData.LastAvailableDate;
                Model.SelectedDateDroid = Model.LiveData.SelectedDay.DateTime.Date;
            }
        }

        /// <summary>
        /// Builds one item per calendar day, with both ends inclusive. For example, a start of the
        /// 3rd at 18:00 and an end of the 5th at 01:00 give three items at midnight on the 3rd, 4th
        /// and 5th. An end date before the start date gives an empty list. The localized texts are
        /// fetched once and shared by all items.
        /// </summary>
        private List<DatePickerModel> GetDatePickerItems(DateTime startDate, DateTime endDate)
        {
            var currentLanguage = localizationService.GetApplicationLanguage();
            var todayText = stringsService.Format("sdk.today");
            var tomorrowText = stringsService.Format("sdk.tomorrow");
            var yesterdayText = stringsService.Format("sdk.yesterday");

            var datePickerItems = new List<DatePickerModel>();
            var currentDate = startDate.Date;

            while (currentDate.Date <= endDate.Date)
            {
                datePickerItems.Add(new DatePickerModel(currentDate, currentLanguage, todayText, tomorrowText, yesterdayText));
                currentDate = currentDate.AddDays(1);
            }

            return datePickerItems;
        }

        /// <summary>
        /// Visibility is re-read from configuration on every call. The list is loaded only when the
        /// section is visible and no prime times are held yet, so later calls keep the first list.
        /// </summary>
        protected void InitializePrimeTimes()
        {
            Model.IsPrimeTimesSectionVisible = configurationContainer.Configuration.IsPrimeTimesSectionOnChannelViewVisible;

            if (!Model.IsPrimeTimesSectionVisible ||
                Model.PrimeTimes?.Any() == true)
                return;

            Model.PrimeTimes = primeTimeService.GetPrimeTimesList(true).ToList();
            Model.PrimeTimesNames = Model.PrimeTimes.Select(x => x.Name).ToList();
            tvGuideRepository.FillPrimeTime();
            PrimeTimesLoaded?.Invoke(this, Model.PrimeTimesNames.ToList());
        }

        /// <summary>
        /// ElementAt throws ArgumentOutOfRangeException for an index outside the list. A "now"
        /// entry replaces its fixed hour with the current server time.
        /// </summary>
        private async Task SelectPrimeTimeAsync(int index)
        {
            var primetime = Model.PrimeTimes.ElementAt(index);
            if (primetime == null)
                return;

            var hourMinute = primetime.Hour;
            if (primetime.Type == PrimeTimeType.Now)
                hourMinute = HourMinuteModel.PrimeTimeNow(serverTime);

            if (hourMinute == null)
                return;

            // Whether the device is a tablet is passed through to the repository update.
            await tvGuideRepository
                .UpdateTvGuideByPrimeTimeAsync(hourMinute, Device.Idiom == TargetIdiom.Tablet, false)
                .ConfigureAwait(false);

            // Scrolling is posted after the repository update finishes and is not awaited.
            MainThread.BeginInvokeOnMainThread(() =>
            {
                HourListScrollToSelectedActionOnMainThread?.Invoke();
            });
        }

        /// <summary>
        /// Runs on the thread pool. The disposed and loaded checks are repeated after the wait,
        /// because the page may be disposed or unloaded while this call is queued behind another.
        /// </summary>
        public async Task ChangeDateAsync(object dateTimeObj)
        {
            await Task.Run(async () =>
            {
                var acquired = false;
                try
                {
                    if (disposed || !IsLoaded)
                        return;

                    await changeDateSemaphore.WaitAsync();
                    acquired = true;

                    if (disposed || !IsLoaded)
                        return;

                    // The iOS picker passes a DatePickerModel and the Android picker passes a
                    // boxed DateTime. Any other type throws InvalidCastException in the cast.
                    var selectedDate = dateTimeObj switch
                    {
                        DatePickerModel item => item.Date,
                        _ => (DateTime) dateTimeObj
                    };
#pragma warning disable 618
                    await UpdateTvGuideAsync(newDateTime: selectedDate);
#pragma warning restore 618
                }
                finally
                {
                    // Releases only when this call actually entered the semaphore, and not after
                    // disposal, since Dispose disposes the semaphore.
                    if (acquired && !disposed)
                        changeDateSemaphore.Release();
                }
            }).ConfigureAwait(false);
        }

        /// <summary>
        /// Both picker callbacks funnel into ChangeDateAsync. The Android one boxes its DateTime
        /// into the object parameter.
        /// </summary>
        public Func<object, Task> DatePickerIosAcceptAction => ChangeDateAsync;

        public Func<DateTime, Task> DatePickerDroidAcceptAction => date => ChangeDateAsync(date);

        /// <summary>
        /// isBusy is set before switching to the main thread, so a second tap is refused by the
        /// command while the switch is pending.
        /// </summary>
        private async Task ShowChannelsListAsync(View view)
        {
            isBusy = true;

            await MainThread.InvokeOnMainThreadAsync(async () =>
            {
                // With no channels nothing opens, and the busy flag is cleared early.
                if (!Model.LiveData.AvailableChannels.Any())
                {
                    isBusy = false;
                    return;
                }
                var availableChannels = Model.LiveData.AvailableChannels;

                if (Device.RuntimePlatform == Device.Android)
                {
                    channelListDroidModalActive = true;
                    await navigationService.NavigationModals.OpenModalAsync("ChannelsList", availableChannels);
                }
                else if (Device.Idiom == TargetIdiom.Phone)
                {
                    await navigationService.NavigationPages.NavigateToAsync("ChannelsList", availableChannels);
                }
                else
                {
                    // On tablets that are not Android, a context menu anchored on the tapped view
                    // lists the sorted channels. Each item navigates through the channel filter.
                    var padding = new Thickness(50, 100, 0, 0);

                    var channels = channelsListFilter.GetSortedChannelsList(availableChannels);

                    var contextMenuItems = channels.Select(channel =>
                        new ContextMenuItem
                        {
                            Name = channel.Name,
                            Action = async () =>
                            {
                                await channelsListFilter.GoToChannelViewActionAsync(channel);
                            }
                        }).ToList();

                    contextMenuService.ShowContextMenu(
                        view,
                        contextMenuItems,
                        stringsService.Format("sdk.selectChannel"),
                        null,
                        padding);
                }

                isBusy = false;
            });
        }

        #endregion

        #region Implement IDisposable

        /// <summary>
        /// ResetModel runs on every call, including repeated ones, before the disposed guard. The
        /// semaphores are disposed only when disposing managed state.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            ResetModel();

            if (disposed)
                return;

            disposed = true;

            if (disposing)
            {
                changeDateSemaphore.Dispose();
                showChannelsSemaphore.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        /// <summary>
        /// The prime-time command runs on the thread pool. On iOS it then resets the iOS picker to
        /// the item for the device's current date, or to null when that date is not listed. The
        /// channel command is gated by isBusy.
        /// </summary>
        protected override void SetCommands()
        {
            SelectPrimeTimeCommand = new Command<int>(async index =>
            {
                await Task.Run(async () =>
                {
                    await SelectPrimeTimeAsync(index).ConfigureAwait(false);
                    if (Device.RuntimePlatform == Device.iOS)
                    {
                        await MainThread.InvokeOnMainThreadAsync(() =>
                        {
                            Model.SelectedDateIos = Model.DatePickerItemsIos?.Find(x => x.Date.Date == DateTime.Now.Date);
                        });
                    }
                }).ConfigureAwait(false);
            });

            ShowChannelSelectTapCommand = new Command<View>(async view =>
            {
                await ShowChannelsListAsync(view);
            }, _ => !isBusy);
        }
    }
}
