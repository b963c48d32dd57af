/*
 * Schedules a forced app shutdown on a Reactive timer and cancels it by disposing the stored
 * subscription.
 */
using System;
using System.Diagnostics;
using System.Reactive.Linq;
using VellaTix.Sdk.Portable.Services;

namespace VellaTix.Sdk.XF.Services.Implementations
{
    public class LifecycleManagerService : ILifecycleManagerService
    {
        /// <summary>
        /// Used when no delay is passed: four hours.
        /// </summary>
        private readonly TimeSpan defaultShutdownTime = new TimeSpan(4, 0, 0);
        private IDisposable timer;

        public void CancelShutdownSchedule()
        {
            timer?.Dispose();
        }

        public void ScheduleShutdownApp(TimeSpan? afterTime = default)
        {
            var time = afterTime ?? defaultShutdownTime;

            timer = Observable.Timer(time)
                .Subscribe(x =>
                    {
                        // Asks the main window to close first, then kills the process whatever
                        // that request did.
                        Process.GetCurrentProcess().CloseMainWindow();
                        Process.GetCurrentProcess().Kill();
                    });
        }
    }
}
