/*
 * Tracks the address reported by the IP lookup service and publishes an old/new pair whenever it
 * changes. After Init, a check runs on a configurable timer, on every connectivity change, and
 * once 20 seconds later. All checks go through CheckIpChangeAsync, which updates CurrentIp under a
 * shared lock. Init must be called before anything is observed. Dispose stops both sources and
 * completes WhenIpChanged.
 */
#nullable disable
using System;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Infrastructure;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    /// <inheritdoc />
    public class IpAddressMonitorService : IIpAddressMonitorService, IDisposable
    {
        /// <summary>
        /// Seconds between timed checks (600 s is 10 minutes), passed as the fallback value when
        /// the setting is read in Init.
        /// </summary>
        private const int DefaultIpChechkFrequency = 600;

        private readonly ISettingsManager settingsManager;
        private readonly ICheckMyIpService checkMyIpService;
        private readonly IConnectionStateManager connectionStateManager;
        private readonly ITaskManager taskManager;
        private readonly object locker = new object();
        /// <summary>
        /// Backs WhenIpChanged, and is completed and disposed in Dispose.
        /// </summary>
        private readonly Subject<IpChangedData> whenIpChanged = new Subject<IpChangedData>();
        private IObservable<long> ipCheckTimerElapsed;
        protected IDisposable ipChecktimerElapsedSubscription;
        private IDisposable connectivityChangedSubscription;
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

        /// <inheritdoc />
        public IObservable<IpChangedData> WhenIpChanged => whenIpChanged;

        /// <inheritdoc />
        public string CurrentIp { get; set; }

        /// <inheritdoc />
        public void Init()
        {
            // If the lookup service is not ready, no timer or subscription is created, so
            // WhenIpChanged never emits.
            if (!checkMyIpService.IsInitializedCorrectly)
            {
                return;
            }

            // Observable.Interval is cold, so this timer starts only when it is subscribed below.
            ipCheckTimerElapsed = Observable.Interval(TimeSpan.FromSeconds(settingsManager.GetSetting<int>("Belberel.IpRestriction.Common.Config.IpCheckFrequency", DefaultIpChechkFrequency)));

            // Disposing any earlier subscriptions lets Init run again without leaving duplicate
            // handlers behind.
            connectivityChangedSubscription?.Dispose();
            connectivityChangedSubscription = connectionStateManager.WhenConnectivityChanged.Subscribe(async x =>
            {
                await CheckIpChangeAsync().ConfigureAwait(false);
            });

            ipChecktimerElapsedSubscription?.Dispose();
            // Ticks that arrive while StateManager.IsSleeping are dropped, but the timer keeps
            // running.
            ipChecktimerElapsedSubscription = ipCheckTimerElapsed.Where(x => !StateManager.IsSleeping)
                .Subscribe(async x => await CheckIpChangeAsync().ConfigureAwait(false));

            // This one-off check gives CurrentIp its first value long before the first timed tick,
            // which comes after 600 seconds by default.
            taskManager.Schedule(DateTimeOffset.Now.AddSeconds(20), CheckIpChangeAsync);
        }

        private async System.Threading.Tasks.Task CheckIpChangeAsync()
        {
            // The lookup is awaited outside the lock. Only the comparison and update are locked,
            // so checks from the timer and from connectivity changes cannot interleave their
            // updates.
            var ipResult = await checkMyIpService.GetMyIpAsync();
            lock (locker)
            {
                if (isDisposed)
                {
                    return;
                }

                // A null result or a blank address changes nothing. For example, with CurrentIp
                // null, a result of A sets CurrentIp to A but raises no event because oldIp is
                // empty; a later result of B emits OldIp A and NewIp B.
                if (!string.IsNullOrWhiteSpace(ipResult?.IpAddress) && CurrentIp != ipResult.IpAddress)
                {
                    var oldIp = CurrentIp;
                    CurrentIp = ipResult.IpAddress;
                    if (!string.IsNullOrWhiteSpace(oldIp))
                    {
                        whenIpChanged.OnNext(new IpChangedData() { OldIp = oldIp, NewIp = CurrentIp });
                    }
                }
            }
        }

        /// <inheritdoc />
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (isDisposed)
            {
                return;
            }

            // Setting the flag under the lock lets a check already inside the lock finish first.
            // Checks that run later return before touching the disposed subject.
            lock (locker)
            {
                isDisposed = true;
            }

            if (disposing)
            {
                ipChecktimerElapsedSubscription?.Dispose();
                connectivityChangedSubscription?.Dispose();
                // Completing the subject ends the sequence for WhenIpChanged subscribers before it
                // is disposed.
                whenIpChanged.OnCompleted();
                whenIpChanged.Dispose();
            }
        }
    }
}
