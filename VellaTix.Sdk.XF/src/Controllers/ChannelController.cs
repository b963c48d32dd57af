/*
 * Drives a single-channel TV guide page: it loads the channel list and the days on offer, picks a
 * channel and day, fetches that channel's programmes and keeps favourite, play and prime-time
 * state in step with the view. On appearing, data flows through FillAvailableChannelsAsync and
 * FillAvailableDaysAsync, then SelectChannelAsync, ChangeChannelAsync,
 * FillSelectedChannelDataAsync and LoadProgramsByChannelAsync, and ends with a scroll of the
 * programme list. Programmes are cached per channel in Model.ChannelViewData, which is stamped
 * with a date and reset when the selected day changes. The chosen date and prime-time index are
 * also kept in appDataContainer's PrimeTimeAndCalendarData, so they persist across page instances.
 * Date changes are serialized by a one-permit semaphore, and region, player and timer events
 * refresh the programme statuses.
 */
namespace VellaTix.Sdk.XF.Controllers;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using FFImageLoading;
using FFImageLoading.Forms.Platform;
using FFImageLoading.Transformations;
using Dordenor.IpRestriction.Contract.Messages;
using Belberel.Social.Abstractions.Services;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Models.RestrictedContent;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Data;
using VellaTix.Sdk.Portable.Definitions;
using VellaTix.Sdk.Portable.Extensions;
using VellaTix.Sdk.Portable.Models;
using VellaTix.Sdk.Portable.Sentry.Data;
using VellaTix.Sdk.Portable.Services;
using VellaTix.Sdk.Portable.Utils;
using VellaTix.Sdk.XF.Definitions;
using VellaTix.Sdk.XF.Models;
using VellaTix.Sdk.XF.Services;
using Xamarin.Forms;
using RegionResult = VellaTix.Sdk.Abstractions.Contracts.Messages.RegionResult;

public class ChannelController
    : BaseController<TvGuideModel>, INavigationParameter, IAppearingAsync
{
    /// <summary>
    /// Invoked from SelectPrimeTimeOnList with the chosen segment index, including -1 when the
    /// segment is deselected; being a public delegate field, an assignment replaces any earlier
    /// handler.
    /// </summary>
    public Action<int> SegmentSelected;

    /// <summary>
    /// Server calendar date seen at the last load; OnTimerUpdatedAsync compares it with
    /// ServerTime.Now.Date to detect that the day rolled over. It stays MinValue until
    /// OnAppearingAsync first sets it.
    /// </summary>
    protected DateTime currentDate = DateTime.MinValue;
    /// <summary>
    /// Set to true on each full load in OnAppearingAsync and on each date change in
    /// ChangeDateAsync.
    /// </summary>
    protected bool forceReloadData = true;

    /// <summary>
    /// Sentinel index meaning no prime-time segment is selected; SelectPrimeTimeOnList stores it
    /// both in the model and in app data.
    /// </summary>
    private const int deselectedPrimeTimeIndex = -1;
    /// <summary>
    /// Index of the "now" segment: choosing it forces today's date in SelectPrimeTimeAsync, and
    /// ScrollProgramList scrolls to the current programme instead of to an hour.
    /// </summary>
    private const int nowPrimeTimeIndex = 0;
    /// <summary>
    /// One permit, so ChangeDateAsync calls run one at a time. Dispose disposes it, which is why
    /// ChangeDateAsync checks disposed before every Release.
    /// </summary>
    private readonly SemaphoreSlim changeDateSemaphore = new SemaphoreSlim(1, 1);
    /// <summary>
    /// True while ShowChannelsListAsync runs; the can-execute predicate of
    /// ShowChannelSelectTapCommand reads it.
    /// </summary>
    private bool isBusy;
    private readonly IAnalyticsService analyticsService;
    private readonly IAppDataContainer<CalleLinAppData> appDataContainer;
    private readonly IAssetNavigationService assetNavigationService;
    private readonly IConfigurationContainer<TalladexSdkConfiguration> configurationContainer;
    private readonly IChannelsListFilter channelsListFilter;
    private readonly IContextMenuService contextMenuService;
    private readonly IDayFormatService dayFormatService;
    private readonly IFavoritesContentManager favoritesContentManager;
    private readonly ILocalizationService localizationService;
    private readonly INavigationService navigationService;
    private readonly IPinDialogService pinDialogService;
    private readonly IPlayerManagerServiceXf playerManagerService;
    private readonly IPrimeTimeService primeTimeService;
    private readonly IRegionManager regionManager;
    private readonly IRestrictedContentPermissionService restrictedContentService;
    /// <summary>
    /// Emits the selected channel's favourite flag, or null (the default of bool?) when the user is
    /// logged out or favourite data is missing.
    /// </summary>
    private readonly ISubject<bool?> favoritesStatusUpdated = new Subject<bool?>();
    private readonly IAccountViewsService accountViewsService;
    private readonly IStringsService stringsService;
    private readonly IToastService toastService;
    private readonly ITvGuideService tvGuideService;
    private readonly IUserManager userManager;
    private readonly IUserStateManager userStateManager;
    private readonly IDeviceConfig deviceConfig;

    /// <summary>
    /// Created in the constructor and disposed and cleared in Dispose, together with
    /// regionUpdateSubscription.
    /// </summary>
    private IDisposable playerAssetUpdateSubscription;
    private IDisposable regionUpdateSubscription;
    private bool disposed;
    /// <summary>
    /// The view assigns these scroll callbacks; every call site uses ?.Invoke, so a callback that
    /// is not set simply means no scroll.
    /// </summary>
    private Action programListScrollToCurrentAction;
    private Action<HourMinuteModel> programListScrollToHourAction;
    private Action programListScrollToTopAction;
    private Action channelListScrollToSelectedAction;

    private bool navigatedFromNowOnTv;

    private ICommand favouriteIconClickedCommand;

    private ICommand goToNextChannnelViewCommand;

    private ICommand goToPreviousChannnelViewCommand;

    private ICommand playTapCommand;

    private ICommand selectChannelCommand;

    private ICommand selectPrimeTimeCommand;

    private ICommand showChannelSelectTapCommand;

    /// <summary>
    /// Raised by InitializePrimeTimes with the prime-time names, in the same order as
    /// Model.PrimeTimes.
    /// </summary>
    public event EventHandler<List<string>> PrimeTimesLoaded;

    public IObservable<bool?> FavoritesStatusUpdated => this.favoritesStatusUpdated.AsObservable();
    public ChannelController(
        IAppDataContainer<CalleLinAppData> appDataContainer,
        IAnalyticsService analyticsService,
        IAssetNavigationService assetNavigationService,
        IChannelsListFilter channelsListFilter,
        IContextMenuService contextMenuService,
        IConfigurationContainer<TalladexSdkConfiguration> configurationContainer,
        IDayFormatService dayFormatService,
        IFavoritesContentManager favoritesContentManager,
        ILocalizationService localizationService,
        INavigationService navigationService,
        IPlayerManagerServiceXf playerManagerService,
        IPrimeTimeService primeTimeService,
        IRestrictedContentPermissionService restrictedContentService,
        IAccountViewsService accountViewsService,
        IStringsService stringsService,
        IRegionManager regionManager,
        IToastService toastService,
        ITvGuideService tvGuideService,
        IUserManager userManager,
        IPinDialogService pinDialogService,
        IUserStateManager userStateManager,
        IDeviceConfig deviceConfig)
    {
        this.analyticsService = analyticsService;
        this.appDataContainer = appDataContainer;
        this.assetNavigationService = assetNavigationService;
        this.configurationContainer = configurationContainer;
        this.channelsListFilter = channelsListFilter;
        this.contextMenuService = contextMenuService;
        this.dayFormatService = dayFormatService;
        this.favoritesContentManager = favoritesContentManager;
        this.localizationService = localizationService;
        this.navigationService = navigationService;
        this.pinDialogService = pinDialogService;
        this.playerManagerService = playerManagerService;
        this.primeTimeService = primeTimeService;
        this.restrictedContentService = restrictedContentService;
        this.accountViewsService = accountViewsService;
        this.stringsService = stringsService;
        this.regionManager = regionManager;
        this.toastService = toastService;
        this.tvGuideService = tvGuideService;
        this.userManager = userManager;
        this.userStateManager = userStateManager;
        this.deviceConfig = deviceConfig;

        // Paired with the FinishDataLoad call at the end of OnAppearingAsync.
        this.StartDataLoad(true);
        this.SetCommands();
        // Both the region and the player-asset streams lead to
        // InvokeUpdateStatusesAndPlayButtonAsync. They start here, so they can fire before the
        // first appearance, while Model.ProgramsList may not be set yet.
        this.regionUpdateSubscription = this.regionManager.WhenRegionChanged
            .Subscribe(this.OnRegionUpdated);
        this.playerAssetUpdateSubscription = this.playerManagerService
            .PlayerAssetUpdated.Subscribe(this.OnPlayerAssetUpdated);
    }

    public Action ProgramListScrollToCurrentAction
    {
        get => this.programListScrollToCurrentAction;
        set
        {
            // Equals on delegates compares the target and the method, so assigning the same
            // handler again raises no PropertyChanged.
            if (Equals(this.programListScrollToCurrentAction, value))
            {
                return;
            }

            this.programListScrollToCurrentAction = value;
            this.OnPropertyChanged();
        }
    }

    public Action<HourMinuteModel> ProgramListScrollToHourAction
    {
        get => this.programListScrollToHourAction;
        set
        {
            if (Equals(this.ProgramListScrollToHourAction, value))
            {
                return;
            }

            this.programListScrollToHourAction = value;
            this.OnPropertyChanged();
        }
    }

    public Action ProgramListScrollToTopAction
    {
        get => this.programListScrollToTopAction;
        set
        {
            if (Equals(this.programListScrollToTopAction, value))
            {
                return;
            }

            this.programListScrollToTopAction = value;
            this.OnPropertyChanged();
        }
    }

    public Action ChannelListScrollToSelectedAction
    {
        get => this.channelListScrollToSelectedAction;
        set
        {
            if (Equals(this.channelListScrollToSelectedAction, value))
            {
                return;
            }

            this.channelListScrollToSelectedAction = value;
            this.OnPropertyChanged();
        }
    }

    /// <summary>
    /// Read from configuration on every access. It gates prime-time selection in OnAppearingAsync
    /// and ScrollProgramList, and the stored index in ResetSelectedDay.
    /// </summary>
    public bool IsPrimeTimesEnabled => configurationContainer.Configuration.IsPrimeTimesSectionOnChannelViewVisible;

    /// <summary>
    /// Set only from a GoToChannelParameter in SetParameter; when true, Dispose resets the stored
    /// day and prime-time index to now.
    /// </summary>
    public bool NavigatedFromNowOnTv
    {
        get => this.navigatedFromNowOnTv;
        private set
        {
            if (this.navigatedFromNowOnTv == value)
            {
                return;
            }

            this.navigatedFromNowOnTv = value;
            this.OnPropertyChanged();
        }
    }

    /// <summary>
    /// A full reload runs only on the first appearance or when the user state under the
    /// "adult-content-channels-page" key has changed; in the second case the channel list is
    /// fetched with the force flag. Channels and days are fetched in parallel, and the init steps
    /// that follow need both: InitializeChannelsView reads AvailableChannels, and
    /// InitializeDatePicker reads AvailableDays.
    /// </summary>
    public virtual async Task OnAppearingAsync()
    {
        var hasUserStateChanged = this.userStateManager.HasUserStateChanged("adult-content-channels-page");
        if (!this.IsLoaded || hasUserStateChanged)
        { 
            this.currentDate = ServerTime.Now.Date;
            this.forceReloadData = true;
            await Task.WhenAll(
                this.FillAvailableChannelsAsync(hasUserStateChanged),
                this.FillAvailableDaysAsync());
            
            // Recording the state after the fetch means a later appearance reloads again only if
            // the state changes once more.
            this.userStateManager.UpdateUserState("adult-content-channels-page");
            this.InitializePrimeTimes();
            this.InitializeChannelsView();
            this.InitializeDatePicker();
        }

        // A stored date wins over now. SetSelectedDay falls back to the current or first available
        // day when that date is not on offer.
        this.SetSelectedDay(this.appDataContainer.Data.PrimeTimeAndCalendarData?.SelectedDateTime ??
                            ServerTime.Now);
        
        if (this.IsPrimeTimesEnabled && this.Model.IsPrimeTimeSelected)
        {
            // A missing stored index becomes 0, and a negative one (such as the -1 deselection
            // sentinel) is clamped to 0. For example, a stored -1 yields SelectPrimeTimeAsync(0),
            // which loads today's programmes.
            var index = this.appDataContainer.Data.PrimeTimeAndCalendarData?.SelectedPrimeTimeIndex ?? 0;
            index = index < 0 ? 0 : index;
            await this.SelectPrimeTimeAsync(index);
        }
        else
        {
            // Needs Model.SelectedChannel to be set, either by SetParameter or by
            // InitializeChannelsView on the first load. SelectChannelAsync returns early when
            // nothing has changed since the last load.
            await this.SelectChannelAsync(this.Model.SelectedChannel.ChannelCodename, this.Model.SelectedDateTime);
        }

        if (Device.RuntimePlatform == Device.iOS && this.Model.DatePickerItemsIos != null)
        {
            // Keeps the iOS picker's selection on the entry whose date matches the selected day;
            // if no entry matches, the selection becomes null.
            this.Model.SelectedDateIos = this.Model.DatePickerItemsIos.FirstOrDefault(x =>
                x.Date.Date == this.Model.SelectedDateTime.Date);
        }

        this.FinishDataLoad();
    }

    /// <summary>
    /// Takes one of two parameter types, and any other object is ignored. A GoToChannelParameter
    /// sets the channel and NavigatedFromNowOnTv, while an InnerChannelParamsModel sets the channel
    /// and whether the prime-time section is visible. Only the codename is stored here; the
    /// channel's full data is fetched later by FillSelectedChannelDataAsync.
    /// </summary>
    public void SetParameter(object parameter)
    {
        if (parameter is GoToChannelParameter m)
        {
            this.Model.SelectedChannel = new SelectedChannelModel { ChannelCodename = m.ChannelCodename };
            this.NavigatedFromNowOnTv = m.NavigatedFromNowOnTv;
        }

        // The empty property pattern also rejects null, so a null parameter returns here.
        if (parameter is not InnerChannelParamsModel { } channelParams)
        {
            return;
        }

        this.Model.SelectedChannel =
            new SelectedChannelModel {ChannelCodename = channelParams.Codename};

        this.Model.IsPrimeTimesSectionVisible = channelParams.IsPrimeTimesSectionVisible;
    }

    public ICommand FavouriteIconClickedCommand
    {
        get => this.favouriteIconClickedCommand;
        set
        {
            if (Equals(this.favouriteIconClickedCommand, value))
            {
                return;
            }

            this.favouriteIconClickedCommand = value;
            this.OnPropertyChanged();
        }
    }

    public ICommand GoToNextChannnelViewCommand
    {
        get => this.goToNextChannnelViewCommand;
        private set
        {
            if (Equals(this.goToNextChannnelViewCommand, value))
            {
                return;
            }

            this.goToNextChannnelViewCommand = value;
            this.OnPropertyChanged();
        }
    }

    public ICommand GoToPreviousChannnelViewCommand
    {
        get => this.goToPreviousChannnelViewCommand;
        private set
        {
            if (Equals(this.goToPreviousChannnelViewCommand, value))
            {
                return;
            }

            this.goToPreviousChannnelViewCommand = value;
            this.OnPropertyChanged();
        }
    }

    public ICommand PlayTapCommand
    {
        get => this.playTapCommand;
        private set
        {
            if (Equals(this.playTapCommand, value))
            {
                return;
            }

            this.playTapCommand = value;
            this.OnPropertyChanged();
        }
    }

    public ICommand SelectChannelCommand
    {
        get => this.selectChannelCommand;
        private set
        {
            if (Equals(this.selectChannelCommand, value))
            {
                return;
            }

            this.selectChannelCommand = value;
            this.OnPropertyChanged();
        }
    }

    public ICommand SelectPrimeTimeCommand
    {
        get => this.selectPrimeTimeCommand;
        private set
        {
            if (Equals(this.selectPrimeTimeCommand, value))
            {
                return;
            }

            this.selectPrimeTimeCommand = value;
            this.OnPropertyChanged();
        }
    }

    public ICommand ShowChannelSelectTapCommand
    {
        get => this.showChannelSelectTapCommand;
        private set
        {
            if (Equals(this.showChannelSelectTapCommand, value))
            {
                return;
            }

            this.showChannelSelectTapCommand = value;
            this.OnPropertyChanged();
        }
    }

    /// <summary>
    /// Both picker hooks end in ChangeDateAsync, which accepts either a DatePickerModel or a boxed
    /// DateTime.
    /// </summary>
    public Func<object, Task> OnPickerAcceptAction => this.ChangeDateAsync;

    public Func<DateTime, Task> OnDatePickerAcceptAction => date => this.ChangeDateAsync(date);

    protected override void SetCommands()
    {
        // Each command wraps an async method in an async lambda, so Execute returns before the
        // awaited work finishes.
        this.FavouriteIconClickedCommand = new Command(async () => { await this.FavouriteIconClickedAsync(); });
        this.PlayTapCommand = new Command(async () =>
        {
            this.analyticsService.SendEvent("Button", "Click", "Play");
            await this.PlayLiveAsync();
        });
        this.SelectChannelCommand = new Command<object>(async channelCodename =>
        {
            // Any parameter that is not a TvGuideChannelModel is ignored.
            if (channelCodename is TvGuideChannelModel m)
            {
                await this.SelectChannelAsync(m.ChannelCodename);
            }
        });
        this.SelectPrimeTimeCommand = new Command<int>(async index =>
        {
            await this.SelectPrimeTimeAsync(index);
            // On iOS the picker selection is moved back to today's item after any prime-time
            // choice.
            if (Device.RuntimePlatform == Device.iOS)
            {
                this.Model.SelectedDateIos = this.Model.DatePickerItemsIos.FirstOrDefault(x =>
                    x.Date.Date == DateTime.Now.Date);
            }
        });
        // The can-execute predicate returns false while a channel list is being shown.
        this.ShowChannelSelectTapCommand = new Command<View>(async view => await this.ShowChannelsListAsync(view),
            _ => !this.isBusy);
        this.UpdaterCommand = new Command(async () => await this.OnTimerUpdatedAsync());
    }
    private async Task FillAvailableChannelsAsync(bool forceChannelReload)
    {
        // The fetch runs through Task.Run, off the caller's thread. The result is wrapped in a new
        // collection, so the view is bound to a fresh instance each time.
        var channels =
            await Task.Run(async () => await this.tvGuideService.GetChannelsAsync(forceChannelReload));

        this.Model.AvailableChannels = new ThreadSafeObservableCollection<TvGuideChannelModel>(channels);
    }

    /// <summary>
    /// Marks which available day is today, builds each day's label and selects today's entry.
    /// Example: a name from GenerateNameOfWeekDay plus ", 05.03", plus a trailing "." when
    /// AddDotAfterMonth is set, gives "&lt;name&gt;, 05.03.". If no entry is today, SelectedDay
    /// keeps its previous value.
    /// </summary>
    private async Task FillAvailableDaysAsync(int timeShiftHours = 0)
    {
        var availableDays =
            await Task.Run(async () => await this.tvGuideService.GetAvailableDaysAsync(0));

        this.Model.AvailableDays = new ThreadSafeObservableCollection<AvailableDayModel>(availableDays);

        foreach (var availableDay in availableDays)
        {
            // Today is taken from server time shifted back by timeShiftHours; with the default 0,
            // this is the server's calendar date.
            var day = ServerTime.Now.AddHours(-timeShiftHours).Date;
            availableDay.IsToday = availableDay.Date.Year == day.Year && availableDay.Date.Month == day.Month &&
                                   availableDay.Date.Day == day.Day;
            availableDay.DayString =
                this.dayFormatService.GenerateNameOfWeekDay(availableDay.Date, timeShiftHours, true, false,
                    appendDayNumber: true);
            // The comma, space and dot in the format are literal, and the day and month come out
            // as two digits each.
            availableDay.DayString +=
                string.Format(availableDay.Date.ToString(", dd.MM"));

            if (this.deviceConfig.AddDotAfterMonth)
            {
                availableDay.DayString += ".";
            }

            if (availableDay.IsToday)
            {
                this.Model.SelectedDay = availableDay;
            }
        }
    }

    private void InitializeChannelsView()
    {
        // When no channel has been chosen, the first available channel is used; with an empty list
        // the codename stays null.
        var channelCodename = this.Model.SelectedChannel?.ChannelCodename;
        if (string.IsNullOrEmpty(channelCodename))
        {
            // If the channel list is empty, FirstOrDefault returns null and no codename is chosen.
            channelCodename = this.Model.AvailableChannels.FirstOrDefault()?.ChannelCodename;
            this.Model.SelectedChannel = new SelectedChannelModel {ChannelCodename = channelCodename};
        }

        // Marks the chosen channel on the list, then resets the programme cache to the selected
        // date.
        this.tvGuideService.SelectChannelOnList(this.Model.AvailableChannels, channelCodename);

        this.ResetChannelViewData();
    }

    private void InitializePrimeTimes()
    {
        // The visibility flag comes from configuration and overrides any value set earlier by
        // SetParameter.
        this.Model.IsPrimeTimesSectionVisible = this.configurationContainer.Configuration.IsPrimeTimesSectionOnChannelViewVisible;
        this.Model.PrimeTimes = this.primeTimeService.GetPrimeTimesList(true)?.ToList();
        this.Model.PrimeTimesNames = this.Model.PrimeTimes.Select(p => p.Name).ToList();
        this.PrimeTimesLoaded?.Invoke(this, this.Model.PrimeTimesNames);
    }

    private void InitializeDatePicker()
    {
        // With no available days, the picker bounds and the iOS items are left unset.
        if (this.Model.AvailableDays == null || !this.Model.AvailableDays.Any())
        {
            return;
        }

        // The bounds are the first and last available days as listed.
        this.Model.DroidMinimumDate = this.Model.AvailableDays.FirstOrDefault().Date.DateTime;
        this.Model.DroidMaximumDate = this.Model.AvailableDays.LastOrDefault().Date.DateTime;
        // The iOS items are built only once, because of the null check, so a later refresh of the
        // day list does not rebuild them.
        if (Device.RuntimePlatform == Device.iOS && this.Model.DatePickerItemsIos == null)
        {
            this.Model.DatePickerItemsIos =
                this.GetDatePickerItems(this.Model.DroidMinimumDate, this.Model.DroidMaximumDate);
            this.Model.SelectedDateIos =
                this.Model.DatePickerItemsIos.FirstOrDefault(x => x.Date.Date == DateTime.Now.Date);
        }
    }

    /// <summary>
    /// Stamps the per-channel cache with the selected date before resetting it; SelectChannelAsync
    /// compares this Date with SelectedDateTime to tell that the day changed.
    /// </summary>
    private void ResetChannelViewData()
    {
        var channelViewData = this.Model.ChannelViewData;
        channelViewData.Date = this.Model.SelectedDateTime;
        channelViewData.Reset();
    }
    
    /// <summary>
    /// Fetches watch statuses off the main thread, then applies them and publishes the list on the
    /// main thread. The semaphore starts at zero and works only as a completion signal: the method
    /// returns only after the main-thread block has run, so the ScrollProgramList call that follows
    /// in ChangeChannelAsync sees the new list.
    /// </summary>
    private async Task LoadProgramsByChannelAsync(string channelCodename)
    {
        var assets = this.Model.ChannelViewData[channelCodename];

        var statuses = await Task.Run(async () => await this.tvGuideService.GetAssetsStatusesAsync(assets));

        var semaphore = new SemaphoreSlim(0);
        Device.BeginInvokeOnMainThread(() =>
        {
            this.UpdateAssetsStatusesAndPlayButton(assets, statuses);

            assets.UpdateProgress();

            this.Model.ProgramsList = assets;

            semaphore.Release();
        });
        await semaphore.WaitAsync();
    }

    /// <summary>
    /// Loads a channel for a day, skipping the work when nothing has changed. Example: when the
    /// page is loaded and the same channel is chosen on the same day, it returns before any fetch.
    /// A channel counts as changed only when a previous codename exists and differs, so a first
    /// selection reloads only if the page is not loaded or the day changed.
    /// </summary>
    public async Task SelectChannelAsync(string channelCodename, DateTimeOffset? day = null)
    {
        if (day != null)
        {
            // The day is re-selected only when it differs from the current SelectedDay.
            if (this.Model.SelectedDay?.Date != day.Value.Date)
            {
                this.SetSelectedDay(day.Value);
            }
        }

        // From here the day is the one SetSelectedDay settled on, which can differ from the
        // requested one when that date is not on offer.
        day = this.Model.SelectedDateTime;

        var selectedChannelCodename = this.Model.SelectedChannel?.ChannelCodename;

        var isChannelChanged = !string.IsNullOrEmpty(selectedChannelCodename)
                               && selectedChannelCodename != channelCodename;

        var isDayChanged = this.Model.ChannelViewData.Date != this.Model.SelectedDateTime;

        if (this.IsLoaded && !isDayChanged && !isChannelChanged)
        {
            return;
        }

        if (isDayChanged)
        {
            this.ResetChannelViewData();
        }

        // If the codename is not on the list, the list is fetched again without the force flag and
        // the selection retried; the result of the retry is not checked.
        if (!this.tvGuideService.SelectChannelOnList(this.Model.AvailableChannels, channelCodename))
        {
            await this.FillAvailableChannelsAsync(false);
            this.tvGuideService.SelectChannelOnList(this.Model.AvailableChannels, channelCodename);
        }

        await this.ChangeChannelAsync(channelCodename, day.Value);

        this.ChannelListScrollToSelectedAction?.Invoke();

        this.UpdateFavouriteForSelectedChannel();
    }

    /// <summary>
    /// The steps run in order: FillSelectedChannelDataAsync fills the cache entry that
    /// LoadProgramsByChannelAsync reads, and the list is scrolled only after it has been replaced.
    /// A blank codename returns before any loading flag is touched.
    /// </summary>
    public async Task ChangeChannelAsync(string channelCodename, DateTimeOffset day)
    {
        if (string.IsNullOrWhiteSpace(channelCodename))
        {
            return;
        }

        this.IsLoadingIndicatorVisible = true;

        this.Model.FinishedLoading = false;

        await this.FillSelectedChannelDataAsync(channelCodename, day);
        
        await this.LoadProgramsByChannelAsync(channelCodename);

        this.ScrollProgramList();      

        this.Model.FinishedLoading = true;
        this.IsLoadingIndicatorVisible = false;

        this.UpdateCurrentTime();

        this.UpdateEmptyListMessage();
    }

    /// <summary>
    /// An index past the end is ignored. Example: with three prime times, index 3 fails 3 &gt; 2
    /// and returns. The "now" index loads today, and every other index keeps the selected date.
    /// </summary>
    private async Task SelectPrimeTimeAsync(int index)
    {
        if (index > this.Model.PrimeTimes.Count() - 1)
        {
            return;
        }

        var channel = this.Model.SelectedChannel.ChannelCodename;
        var date = this.Model.SelectedDateTime;

        if (index == nowPrimeTimeIndex)
        {
            date = DateTime.Today;
        }

        await this.SelectChannelAsync(channel, date);

        // The new index is stored after the channel has loaded. ChangeChannelAsync already
        // scrolled with the old index, so the list is scrolled again with the new one.
        this.SelectPrimeTimeOnList(index);

        this.ScrollProgramList();
    }

    public void DeselectPrimeTimes()
    {
        this.SelectPrimeTimeOnList(deselectedPrimeTimeIndex);
    }

    /// <summary>
    /// Stores the index in the model and in the stored app data, which needs
    /// PrimeTimeAndCalendarData to be non-null, then notifies SegmentSelected.
    /// </summary>
    private void SelectPrimeTimeOnList(int index)
    {
        this.Model.SelectedPrimeTimeIndex = index;
        this.appDataContainer.Data.PrimeTimeAndCalendarData.SelectedPrimeTimeIndex = index;
        this.SegmentSelected?.Invoke(index);
    }

    /// <summary>
    /// Replaces SelectedChannel only when the service returns data, then fills the cache and works
    /// out the favourite flag. The flag is matched by ChannelId among favourites of content type
    /// "chn". When the user is logged out, null is emitted and IsFavourite is left as it was.
    /// </summary>
    public async Task FillSelectedChannelDataAsync(string channelCodename, DateTimeOffset day)
    {
        if (string.IsNullOrWhiteSpace(channelCodename))
        {
            return;
        }

        var selectedChannel = await
            Task.Run(async () =>
                await this.tvGuideService.GetSelectedChannelDataAsync<SelectedChannelModel>(channelCodename));

        if (selectedChannel != null)
        {
            this.Model.SelectedChannel = selectedChannel;
        }

        await this.FillAssetsForSelectedChannelAsync(channelCodename, day);

        var favorites = this.appDataContainer.Data.Favorites?.Favorites
            .Where(f => f.ContentType == "chn")
            .ToList();

        if (!this.userManager.IsLoggedIn)
        {
            this.favoritesStatusUpdated.OnNext(default);
            return;
        }

        this.Model.SelectedChannel.IsFavourite =
            favorites?.Any(x => x.Id == this.Model.SelectedChannel.ChannelId) == true;

        this.favoritesStatusUpdated.OnNext(this.Model.SelectedChannel?.IsFavourite ?? false);
    }

    /// <summary>
    /// ChannelViewData acts as a cache per channel for the current date: an existing entry skips
    /// the fetch. Example: switching from A to B and back to A on one day fetches A only once.
    /// </summary>
    public async Task FillAssetsForSelectedChannelAsync(string channelCodename, DateTimeOffset day)
    {
        if (string.IsNullOrEmpty(channelCodename) || this.Model.ChannelViewData[channelCodename] != null)
        {
            return;
        }

        var assets = await Task.Run(async () =>
            await this.tvGuideService.GetAssetsForChannelAsync(channelCodename, day, "tv-guide-channel-asset"));
        this.Model.ChannelViewData[channelCodename] = new ThreadSafeObservableCollection<ITvGuideTileModel>(assets);
    }

    /// <summary>
    /// Three cases: the "now" segment scrolls to the current programme; prime times off or none
    /// selected scroll to the current hour; otherwise the list scrolls to the selected segment's
    /// hour.
    /// </summary>
    private void ScrollProgramList()
    {
        if (this.Model.SelectedPrimeTimeIndex == nowPrimeTimeIndex)
        {
            this.ProgramListScrollToCurrentAction?.Invoke();
            return;
        }

        if (!this.IsPrimeTimesEnabled || !this.Model.IsPrimeTimeSelected)
        {
            this.ProgramListScrollToHourAction?.Invoke(HourMinuteModel.Now);
            return;
        }

        var hour = this.Model.PrimeTimes.ElementAt(this.Model.SelectedPrimeTimeIndex)?.Hour;
        this.ProgramListScrollToHourAction?.Invoke(hour);
    }

    /// <summary>
    /// Toggles the selected channel's favourite state according to its current flag. The toast is
    /// shown and isAdd is emitted whether or not the call succeeded, so the emitted value reflects
    /// the requested action, not its outcome. A "FavoritesUpdated" message is then broadcast
    /// through MessagingCenter.
    /// </summary>
    private async Task FavouriteIconClickedAsync()
    {
        var toastKey = "sdk.channelAddedToFavourites";
        var isSuccess = false;
        var isAdd = false;

        if (this.Model.SelectedChannel.IsFavourite)
        {
            toastKey = "sdk.channelDeletedFromFavourites";
            isAdd = false;

            isSuccess = await this.favoritesContentManager.DeleteFromFavoritesListAsync(this.Model.SelectedChannel.ChannelCodename, null);
        }
        else
        {
            isAdd = true;
            isSuccess = await this.favoritesContentManager.AddToFavoritesListAsync(this.Model.SelectedChannel.ChannelCodename, null);
        }

        this.toastService.ShowToast(this.stringsService.Format(toastKey,
            new { channelName = this.Model.SelectedChannel.ChannelName }));

        this.UpdateFavourites(isSuccess, isAdd);
        this.favoritesStatusUpdated.OnNext(isAdd);
        MessagingCenter.Send(this, "FavoritesUpdated");
    }
    /// <summary>
    /// Emits null when the favourites or the selected channel are missing, or when the user is
    /// logged out; otherwise emits whether the channel's ChannelId is among the "chn" favourites.
    /// </summary>
    private void UpdateFavouriteForSelectedChannel()
    {
        var favorites = this.appDataContainer.Data.Favorites?.Favorites
            .Where(f => f.ContentType == "chn")
            .ToList();

        if (favorites == null || this.Model.SelectedChannel == null || !this.userManager.IsLoggedIn)
        {
            this.favoritesStatusUpdated.OnNext(default);
            return;
        }

        var isFavourite = favorites.Any(x => x.Id == this.Model.SelectedChannel.ChannelId);

        this.Model.SelectedChannel.IsFavourite = isFavourite;
        this.favoritesStatusUpdated.OnNext(isFavourite);
    }

    /// <summary>
    /// Only after a successful call, every listed channel's flag is recomputed by codename against
    /// the stored favourites. The selected channel then copies the flag from its own list entry,
    /// and gets false when it is not on the list.
    /// </summary>
    private void UpdateFavourites(bool isSuccess, bool isAdd)
    {
        var favorites = this.appDataContainer.Data.Favorites.Favorites.Where(f => f.ContentType == "chn").ToList();
        if (!isSuccess)
        {
            return;
        }

        foreach (var item in this.Model.AvailableChannels)
        {
            item.IsFavourite = favorites.FirstOrDefault(c => c.Codename == item.ChannelCodename) != null;
        }

        this.Model.SelectedChannel.IsFavourite =
            this.Model.AvailableChannels.FirstOrDefault(c =>
                    c.ChannelCodename == this.Model.SelectedChannel.ChannelCodename)
                ?.IsFavourite ?? false;
    }

    /// <summary>
    /// The alert is set only when the list is empty; a list that has programmes leaves any older
    /// message as it is.
    /// </summary>
    public void UpdateEmptyListMessage()
    {
        if (this.Model.IsEmptyProgramList)
        {
            this.Model.ProgramListEmptyAlert = this.tvGuideService.FormatEmptyListMessage(this.Model.SelectedDate);
        }
    }

    /// <summary>
    /// Applies the statuses first, then decides play visibility for the selected date, then updates
    /// the play icons of the given assets.
    /// </summary>
    public virtual void UpdateAssetsStatusesAndPlayButton(IEnumerable<ITvGuideTileModel> assets,
        IDictionary<string, ITileWatchingStatus> statuses)
    {
        this.tvGuideService.UpdateAssetsStatuses(assets, statuses);
        if (this.Model.SelectedChannel != null)
        {
            this.Model.SelectedChannel.IsPlayVisible =
                this.tvGuideService.CheckIsPlayVisible(assets, this.Model.SelectedDateTime.Date);
        }

        this.tvGuideService.UpdatePlayButtonIcons(assets);
    }

    /// <summary>
    /// Marks the hour slot for the current server hour, and only its whole-hour slot, when today is
    /// selected. Example: at 14:37 with today selected, the 14:00 slot is marked and a 14:30 slot
    /// is not.
    /// </summary>
    private void UpdateCurrentTime()
    {
        var currentTime = ServerTime.Now;
        var isSelectedDateCurrent = this.Model.SelectedDateTime == currentTime.Date;

        foreach (var hour in this.Model.AvailableHours)
        {
            hour.IsCurrentTime = isSelectedDateCurrent && hour.HourMinuteModel.Hour == currentTime.Hour &&
                                 hour.HourMinuteModel.Minute == 0;
        }
    }

    private void UpdateCurrentDate()
    {
        // Flags each day as current when it is the selected day, compared with ==.
        for (var i = 0; i < this.Model.AvailableDays.Count; i++)
        {
            this.Model.AvailableDays[i].IsCurrent = this.Model.AvailableDays[i] == this.Model.SelectedDay;
        }
    }

    /// <summary>
    /// Looks up the available day with the same date. Failing that, it keeps the current
    /// SelectedDay, or else takes the first day, so a date beyond the range keeps the current
    /// selection. The resulting SelectedDateTime is then stored in app data.
    /// </summary>
    protected void SetSelectedDay(DateTimeOffset dateTime)
    {
        var today = this.Model.AvailableDays.FirstOrDefault(d => d.Date.Date == dateTime.Date);
        if (today == null)
        {
            today = this.Model.SelectedDay ?? this.Model.AvailableDays?.FirstOrDefault();
        }

        this.Model.SelectedDay = today;

        this.appDataContainer.Data.PrimeTimeAndCalendarData.SelectedDateTime = this.Model.SelectedDateTime;
    }

    /// <summary>
    /// Accepts a DatePickerModel or a boxed DateTime; any other type makes the cast throw, which
    /// the catch rethrows after releasing the semaphore.
    /// </summary>
    public async Task ChangeDateAsync(object dateTimeObj)
    {
        if (this.disposed)
        {
            return;
        }

        await this.changeDateSemaphore.WaitAsync();

        try
        {
            DateTime dateTime;
            if (dateTimeObj is DatePickerModel dp)
            {
                dateTime = dp.Date;
            }
            else
            {
                dateTime = (DateTime) dateTimeObj;
            }

            if (!this.IsLoaded)
            {
                // The release is needed here because this return skips the release at the end of
                // the method.
                this.changeDateSemaphore.Release();

                return;
            }

            // The "now" segment implies today, so choosing another date while it is selected
            // deselects it (index -1).
            if (dateTime.Date != DateTime.Today && this.Model.SelectedPrimeTimeIndex == nowPrimeTimeIndex)
            {
                this.DeselectPrimeTimes();
            }

            this.forceReloadData = true;
            await this.SelectChannelAsync(this.Model.SelectedChannel.ChannelCodename, dateTime);
        }
        catch
        {
            // After Dispose the semaphore is disposed, and Release on a disposed SemaphoreSlim
            // throws ObjectDisposedException, so the release is skipped.
            if (!this.disposed)
            {
                this.changeDateSemaphore.Release();
            }

            throw;
        }

        if (this.disposed)
        {
            return;
        }

        this.changeDateSemaphore.Release();
    }

    /// <summary>
    /// Plays the programme that is live now in the selected channel's cached list; with no channel,
    /// the empty codename is used as the lookup key. Restricted content, meaning a null result or
    /// any result other than NoProblem, goes through the PIN dialog. Both paths restore
    /// IsPlayClicked and IsPlayVisible once the dialog or the navigation returns.
    /// </summary>
    private async Task PlayLiveAsync()
    {
        var channelCodename = this.Model.SelectedChannel?.ChannelCodename ?? "";
        var asset = 
                    this.Model.ChannelViewData[channelCodename]
                        ?.FirstOrDefault(a => EpgUtil.GetAssetType(a.Start, a.Stop) == AssetType.Live);

        if (asset == null)
        {
            return;
        }

        // A guest is sent to login instead of playback unless guests may play and the programme
        // is free-access.
        if (!this.userManager.IsLoggedIn
            && !(this.configurationContainer.Configuration.CanGuestPlay
            && asset.IsFreeAccess))
        {
            await this.accountViewsService.OpenLoginViewAsync();
            return;
        }


        this.Model.IsPlayClicked = true;
        this.Model.SelectedChannel.IsPlayVisible = false;

        var navigationParameter = asset.AssetNavigationParameter;
        // This sets AutoPlay on the asset's own navigation parameter object.
        navigationParameter.AutoPlay = true;

        var restrictedContent = await this.restrictedContentService.GetLockedContentResultAsync(asset.Id);

        if (restrictedContent == null || restrictedContent.RestrictedContentResult !=
            RestrictedContentResultTypes.NoProblem)
        {
            await this.pinDialogService.DisplayDialogAsync(this.stringsService.Format("sdk.confirmYourPin"),
                restrictedContent, this.stringsService.Format("sdk.pin"), async () =>
                {
                    // The live programme is looked up again when the PIN is confirmed, so the one
                    // live at that moment is played.
                    asset = this.Model.ChannelViewData[channelCodename]
                        ?.FirstOrDefault(a => EpgUtil.GetAssetType(a.Start, a.Stop) == AssetType.Live);

                    if (asset == null)
                    {
                        return;
                    }

                    navigationParameter = asset.AssetNavigationParameter;
                    navigationParameter.IsPinHandled = true;
                    navigationParameter.AutoPlay = true;

                    await this.GoToAssetAsync(navigationParameter);
                });

            this.Model.IsPlayClicked = false;
            this.Model.SelectedChannel.IsPlayVisible = true;

            return;
        }

        await this.GoToAssetAsync(navigationParameter);

        this.Model.IsPlayClicked = false;
        this.Model.SelectedChannel.IsPlayVisible = true;
    }

    /// <summary>
    /// Android opens a modal and phones navigate to a page. Any other idiom shows a context menu
    /// anchored to the tapped view, with one item per channel sorted by name. A null channel list
    /// returns at once.
    /// </summary>
    private async Task ShowChannelsListAsync(View view)
    {
        this.isBusy = true;

        if (this.Model.AvailableChannels == null)
        {
            this.isBusy = false;

            return;
        }

        var baseChannelDatas = this.Model.AvailableChannels
            .Cast<IBaseChannelData>()
            .ToList();

        if (Device.RuntimePlatform == Device.Android)
        {
            await this.navigationService.NavigationModals.OpenModalAsync("ChannelsList", baseChannelDatas);
        }
        else if (Device.Idiom == TargetIdiom.Phone)
        {
            await this.navigationService.NavigationPages.NavigateToAsync("ChannelsList", baseChannelDatas);
        }
        else
        {
            // The menu is offset 50 from the left and 100 from the top.
            var offset = new Thickness(50, 100, 0, 0);
            var switchModeItems = new List<ContextMenuItem>();

            // The filter sorts AssetLiveData channels; this (older) page holds IBaseChannelData, so
            // the same items (initial, codename, name, icon) are built here, sorted by name.
            var sortedChannels = baseChannelDatas
                .Select(c => new FilterChannelItemModel
                {
                    ShortName = c.ChannelName?.Length > 0 ? c.ChannelName[0].ToString().ToUpper() : string.Empty,
                    ChannelCodename = c.ChannelCodename,
                    Name = c.ChannelName,
                    ChannelIcon = c.ChannelIcon,
                })
                .OrderBy(c => c.Name)
                .ToList();

            foreach (var channel in sortedChannels)
            {
                switchModeItems.Add(new ContextMenuItem
                {
                    Name = channel.Name,
                    Action = async () => { await this.channelsListFilter.GoToChannelViewActionAsync(channel); }
                });
            }

            this.contextMenuService.ShowContextMenu(view, switchModeItems,
                this.stringsService.Format("sdk.selectChannel"), null, offset, ContextMenuDirection.Any);
        }

        this.isBusy = false;
    }

    /// <summary>
    /// Runs on each updater tick once the page is loaded. When the server date has moved past
    /// currentDate, it reloads the days, moves to today and reselects the channel, falling back to
    /// the first one. On every tick the programme progress and statuses are refreshed.
    /// </summary>
    private async Task OnTimerUpdatedAsync()
    {
        if (!this.IsLoaded)
        {
            return;
        }

        if (this.currentDate - ServerTime.Now.Date != TimeSpan.Zero)
        {
            this.currentDate = ServerTime.Now.Date;
            await this.FillAvailableDaysAsync();
            await this.ChangeDateAsync(DateTime.Today);

            var channelCodename = this.Model.SelectedChannel?.ChannelCodename;
            if (string.IsNullOrEmpty(channelCodename))
            {
                channelCodename = this.Model.AvailableChannels.FirstOrDefault()?.ChannelCodename;
            }

            await this.SelectChannelAsync(channelCodename);
        }

        this.Model.ProgramsList.UpdateProgress();

        await this.InvokeUpdateStatusesAndPlayButtonAsync();
    }

    /// <summary>
    /// These handlers are async void because Subscribe takes an Action. They refresh the whole list
    /// whichever region or player asset changed.
    /// </summary>
    private async void OnRegionUpdated(Dictionary<string, RegionResult> currentRegions)
    {
        await this.InvokeUpdateStatusesAndPlayButtonAsync();
    }

    private async void OnPlayerAssetUpdated(string playerAssetId)
    {
        await this.InvokeUpdateStatusesAndPlayButtonAsync();
    }

    /// <summary>
    /// The list is captured before the off-thread fetch, so the statuses are applied to that same
    /// list even if ProgramsList is replaced meanwhile. Unlike LoadProgramsByChannelAsync, it does
    /// not wait for the main-thread update to run.
    /// </summary>
    private async Task InvokeUpdateStatusesAndPlayButtonAsync()
    {
        var assets = this.Model.ProgramsList;

        var statuses = await Task.Run(async () => await this.tvGuideService.GetAssetsStatusesAsync(assets));

        Device.BeginInvokeOnMainThread(() => this.UpdateAssetsStatusesAndPlayButton(assets, statuses));
    }

    /// <summary>
    /// A null parameter is ignored; otherwise an analytics event with "Asset|" plus the Id is sent
    /// before navigating.
    /// </summary>
    private async Task GoToAssetAsync(BelberelNavigationModel navigationParameter)
    {
        if (navigationParameter == null)
        {
            return;
        }

        this.analyticsService.SendEvent("Navigation", "Click", "Asset|" + navigationParameter.Id);
        await this.assetNavigationService.NavigateAsync(navigationParameter);
    }

    /// <summary>
    /// Builds one item per calendar day with both ends included. Example: a start and an end three
    /// days apart give four items. The localized words are fetched once, outside the loop.
    /// </summary>
    private List<DatePickerModel> GetDatePickerItems(DateTime startDate, DateTime endDate)
    {
        var languageCode = this.localizationService.GetApplicationLanguage();
        var todayWord = this.stringsService.Format("sdk.today");
        var tomorrowWord = this.stringsService.Format("sdk.tomorrow");
        var yesterdayWord = this.stringsService.Format("sdk.yesterday");

        var list = new List<DatePickerModel>();
        for (var dtRunner = startDate.Date; dtRunner.Date <= endDate.Date; dtRunner = dtRunner.AddDays(1))
        {
            list.Add(new DatePickerModel(dtRunner, languageCode, todayWord, tomorrowWord, yesterdayWord));
        }

        return list;
    }

    /// <summary>
    /// Selects the day for now and, when prime times are enabled, stores the "now" index, so a
    /// later page starts on the current segment.
    /// </summary>
    private void ResetSelectedDay()
    {
        this.SetSelectedDay(ServerTime.Now);

        if (this.IsPrimeTimesEnabled)
        {
            this.appDataContainer.Data.PrimeTimeAndCalendarData.SelectedPrimeTimeIndex = nowPrimeTimeIndex;
        }
    }

    /// <summary>
    /// The guard turns repeated calls into no-ops. disposed is set first, so a ChangeDateAsync
    /// still running will not release the disposed semaphore. A failure in ResetSelectedDay is
    /// passed to SendToSentry and does not stop the rest of the cleanup.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (this.disposed)
        {
            return;
        }

        this.disposed = true;

        if (disposing)
        {
            if (this.NavigatedFromNowOnTv)
            {
                try
                {
                    this.ResetSelectedDay();
                }
                catch (Exception ex)
                {
                    ex.SendToSentry();
                }
            }

            this.changeDateSemaphore.Dispose();
            this.regionUpdateSubscription?.Dispose();
            this.regionUpdateSubscription = null;
            this.playerAssetUpdateSubscription?.Dispose();
            this.playerAssetUpdateSubscription = null;
        }

        base.Dispose(disposing);
    }
}
