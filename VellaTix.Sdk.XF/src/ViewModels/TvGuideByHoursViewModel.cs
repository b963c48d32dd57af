/*
 * Drives the by-hours TV guide page, which lists programmes across channels around a chosen day
 * and time and loads more rows as the user scrolls. UpdateTvGuideAsync resets the fully-loaded
 * flag and reloads the first page through the TvGuideByHoursRepository; RequestIncrementalLoading
 * then appends pages in the background until the repository reports that nothing remains. Both
 * paths wrap their work in StartDataLoad and FinishDataLoad, and the resulting loading state also
 * blocks incremental loads from overlapping a full update.
 */
using System;
using System.Threading.Tasks;
using Autofac;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Infrastructure;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Data;
using VellaTix.Sdk.Portable.Extensions;
using VellaTix.Sdk.Portable.Repositories;
using VellaTix.Sdk.Portable.RealmDb;
using VellaTix.Sdk.Portable.Services;
using VellaTix.Sdk.XF.Services;
using Xamarin.Essentials;
using Xamarin.Forms;
using HourMinuteModel = VellaTix.Sdk.Portable.Models.HourMinuteModel;

namespace VellaTix.Sdk.XF.ViewModels
{
    public class TvGuideByHoursViewModel : TvGuideBaseViewModel, IPaginationContent
    {
        #region Fields

        /// <summary>
        /// True while a background page load runs, so a second request made meanwhile returns at
        /// once.
        /// </summary>
        private bool isIncrementalLoading;

        /// <summary>
        /// Set from the repository's incremental-load result; once true, further incremental
        /// requests do nothing until UpdateTvGuideAsync resets it for new data.
        /// </summary>
        protected bool isFullyLoaded;

        #endregion

        #region Constructors

        public TvGuideByHoursViewModel(
            IServerTime serverTime,
            IConfigurationContainer<TalladexSdkConfiguration> configurationContainer,
            IContextMenuService contextMenuService,
            IChannelsListFilter channelsListFilter,
            INavigationService navigationService,
            ILiveDataDb liveDataDb,
            ILocalizationService localizationService,
            IStringsService stringsService,
            IPrimeTimeService primeTimeService,
            ILifetimeScope lifetimeScope,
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
            tvGuideRepository = lifetimeScope.Resolve<TvGuideByHoursRepository>();
            Model.LiveData = tvGuideRepository.GetPageLiveData(this.liveDataDb.GetRealm());
        }

        #endregion

        #region Methods

        public override async Task UpdateTvGuideAsync(
            string? newChannelCodename = null,
            DateTime? newDateTime = null,
            HourMinuteModel? newHourMinute = null)
        {
            // Reset first so a new day or time can be paged again after an earlier load reached
            // the end.
            isFullyLoaded = false;
            StartDataLoad(true);
            InitializePrimeTimes();

            var isTablet = Device.Idiom == TargetIdiom.Tablet;
            // The tablet flag, day and time go to the repository; newChannelCodename is not used
            // by this override.
            await tvGuideRepository.UpdateTvGuideByHoursAsync(isTablet, newDateTime, newHourMinute, false)
                .ConfigureAwait(false);

            MainThread.BeginInvokeOnMainThread(() =>
            {
                HourListScrollToSelectedActionOnMainThread?.Invoke();
                ProgramListScrollToTopAction?.Invoke();
            });

            FinishDataLoad();
        }

        protected override void UpdatePageOnMainThread()
        {
            base.UpdatePageOnMainThread();
            HourListScrollToSelectedActionOnMainThread?.Invoke();
            ProgramListScrollToTopAction?.Invoke();
        }
        
        public virtual void RequestIncrementalLoading()
        {
            // Any one condition skips the request: a page load already running, a full update in
            // progress, no more data, or the page not yet loaded.
            if (isIncrementalLoading || IsDataLoadingActive || isFullyLoaded || !IsLoaded)
            {
                return;
            }

            StartDataLoad(true);
            isIncrementalLoading = true;
            // Fire-and-forget through ExecuteTask; the finally block clears the flag and the
            // loading state even if the load throws, so later requests are not blocked.
            Task.Run(async () =>
                {
                    Logger.Start(out var sw);

                    try
                    {
                        var isTablet = Device.Idiom == TargetIdiom.Tablet;
                        var incrementalLoadingReport = await tvGuideRepository.IncrementalLoadTvGuideByHour(isTablet)
                            .ConfigureAwait(false);
                        // The repository's boolean result becomes isFullyLoaded, stopping further
                        // incremental requests once it is true.
                        isFullyLoaded = incrementalLoadingReport;
                    }
                    finally
                    {
                        isIncrementalLoading = false;
                        FinishDataLoad();
                    }
                    Logger.Stop(sw);
                })
                .ExecuteTask();
        }

        /// <summary>
        /// -1 means no prime-time segment is selected; the view is told through SegmentSelected
        /// before the model index changes.
        /// </summary>
        public void DeselectPrimeTime()
        {
            SegmentSelected?.Invoke(-1);
            Model.SelectedPrimeTimeIndex = -1;
        }

        #endregion
    }
}
