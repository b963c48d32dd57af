/*
 * Provides an Rx scheduler that posts work to the Forms main thread, for use with ObserveOn where
 * subscriptions update views.
 */
using System;
using System.Reactive.Concurrency;
using System.Reactive.Disposables;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF
{
    /// <summary>
    /// Rx scheduler that runs its work on the UI thread (through Device.BeginInvokeOnMainThread),
    /// for subscriptions that touch views.
    /// </summary>
    internal static class RxThread
    {
        public static IScheduler MainThreadScheduler { get; } = new MainThread();

        private sealed class MainThread : LocalScheduler
        {
            public override IDisposable Schedule<TState>(TState state, TimeSpan dueTime, Func<IScheduler, TState, IDisposable> action)
            {
                // One disposable covers first the delay timer and then the action's own result, so
                // disposing it cancels the work at either stage.
                var disposable = new MultipleAssignmentDisposable();

                void Run()
                {
                    // Work that was disposed before it reached the main thread is skipped.
                    if (!disposable.IsDisposed)
                    {
                        disposable.Disposable = action(this, state);
                    }
                }

                if (dueTime <= TimeSpan.Zero)
                {
                    Device.BeginInvokeOnMainThread(Run);
                }
                else
                {
                    // Delayed work waits on the default scheduler and then moves to the main
                    // thread, so the main thread is never blocked by the delay.
                    disposable.Disposable = Scheduler.Default.Schedule(dueTime, () => Device.BeginInvokeOnMainThread(Run));
                }

                return disposable;
            }
        }
    }
}
