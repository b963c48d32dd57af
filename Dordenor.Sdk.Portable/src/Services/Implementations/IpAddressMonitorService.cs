/*
 * Tracks the device's public IP address and publishes each change through WhenIpChanged. Init must
 * be called once and does nothing when ICheckMyIpService was not initialized correctly. Otherwise
 * it starts checks on every connectivity change, on a timer whose period comes from settings while
 * the app is not sleeping, and once 20 seconds after Init. Each check updates CurrentIp under a
 * lock, so overlapping checks from these three sources cannot interleave. Dispose stops the timer
 * and completes the stream.
 */
using System;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using Dordenor.Sdk.Abstractions.Data;
using Dordenor.Sdk.Abstractions.Services;
using Dordenor.Sdk.Portable.Infrastructure;
using Xamarin.Essentials;

namespace Dordenor.Sdk.Portable.Services.Implementations
{
    public class IpAddressMonitorService : IIpAddressMonitorService, IDisposable
    {
        /// <summary>
        /// Period in seconds, used when the setting is absent.
        /// </summary>
        private const Int32 DefaultIpChechkFrequency = 600;
        private readonly ISettingsManager settingsManager;
        private readonly ICheckMyIpService checkMyIpService;
        private readonly IConnectionStateManager connectionStateManager;
        private readonly ITaskManager taskManager;
        /// <summary>
        /// Guards the compare-and-set of CurrentIp, because the timer, connectivity and scheduled
        /// checks can finish at the same time.
        /// </summary>
        private readonly object locker = new object();
        private readonly Subject<IpChangedData> whenIpChanged = new Subject<IpChangedData>();

        private IObservable<long> ipCheckTimerElapsed;

        protected IDisposable ipChecktimerElapsedSubscription;
        private bool isDisposed;

        public IpAddressMonitorService(
            ISettingsManager settingsManager,
            ICheckMyIpService checkMyIpService,
            IConnectionStateManager connectionStateManager,
            ITaskManager taskManager)
        {
            this.settingsManager = settingsManager;
            this.checkMyIpService = checkMyIpService;
            this.connectionStateManager = connectionStateManager;
            this.taskManager = taskManager;
        }

        public IObservable<IpChangedData> WhenIpChanged => whenIpChanged;
        public String CurrentIp { get; set; }
        public void Init()
        {
            if (!checkMyIpService.IsInitializedCorrectly)
            {
                return;
            }

            // The setting is read once here, so later changes to it do not alter the running
            // interval.
            ipCheckTimerElapsed = Observable.Interval(TimeSpan.FromSeconds(this.settingsManager.GetSetting<Int32>("Belberel.IpRestriction.Common.Config.IpCheckFrequency", DefaultIpChechkFrequency)));

            this.connectionStateManager.WhenConnectivityChanged.Subscribe(async x => { await CheckIpChangeAsync().ConfigureAwait(false); });
            // Ticks that arrive while StateManager.IsSleeping is set are dropped, not queued.
            this.ipChecktimerElapsedSubscription = ipCheckTimerElapsed.Where(x => !StateManager.IsSleeping).Subscribe(async x => { await this.CheckIpChangeAsync().ConfigureAwait(false); });

            this.taskManager.Schedule(DateTimeOffset.Now.AddSeconds(20), this.CheckIpChangeAsync);
        }

        /// <summary>
        /// The network call runs outside the lock, and only the comparison and update are locked. A
        /// blank or null result leaves CurrentIp unchanged.
        /// </summary>
        private async Task CheckIpChangeAsync()
        {
            var currentIpResultResponse = await this.checkMyIpService.GetMyIpAsync();

            lock (locker)
            {
                if (!String.IsNullOrWhiteSpace(currentIpResultResponse?.IpAddress) && CurrentIp != currentIpResultResponse.IpAddress)
                {
                    var oldIp = CurrentIp;
                    CurrentIp = currentIpResultResponse.IpAddress;

                    if (!String.IsNullOrWhiteSpace(oldIp))
                    {
                        this.whenIpChanged.OnNext(new IpChangedData { OldIp = oldIp, NewIp = this.CurrentIp });
                    }
                }
            }
        }

        #region IDisposable Support
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Subscribers receive OnCompleted before the subject is disposed. Repeat calls return at
        /// once.
        /// </summary>
        private void Dispose(Boolean disposing)
        {
            if (isDisposed)
            {
                return;
            }

            if (disposing)
            {
                this.ipChecktimerElapsedSubscription?.Dispose();
                this.whenIpChanged.OnCompleted();
                this.whenIpChanged.Dispose();
            }

            this.isDisposed = true;
        }
        #endregion
    }
}
