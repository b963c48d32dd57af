using System;
using System.ComponentModel;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;

using VellaTix.Sdk.Abstractions.Infrastructure;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Extensions;
using VellaTix.Sdk.Portable.Utils;

namespace VellaTix.Sdk.XF.Controllers
{
    /// <summary>
    /// Base controller, inherited from INPC
    /// </summary>
    public abstract partial class BaseController : INotifyPropertyChanged, IBaseControllerInternal, IDisposable
    {
        /// <summary>
        /// Timer interval in seconds
        /// </summary>
        protected int timerInterval = 10;

        /// <summary>
        /// Observable timer to start new task
        /// </summary>
        protected IObservable<long> timer;

        /// <summary>
        /// A subscribtion for whenever the observable timer is 'on'
        /// </summary>
        private IDisposable timerSubscribiton;

        private bool disposed;

        /// <summary>
        /// Is active timer or not
        /// </summary>
        private bool timerActive = true;

        /// <summary>
        /// Raised when a property value changes
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Invokes Property Changed event
        /// </summary>
        /// <param name="propertyName">Property name of model</param>
        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private readonly CancellationTokenSource onBackCancellationTokenSource = new CancellationTokenSource();
        /// <summary>
        /// Cancellation token which is fired when the controller is disposed.
        /// </summary>
        protected CancellationToken OnBackCancellationToken => onBackCancellationTokenSource.Token;

        private bool isBusy = false;

        private ICommand updaterCommand = null;
        /// <summary>
        /// UpdaterCommand for regular polling data by timer or by external command
        /// </summary>
        public ICommand UpdaterCommand
        {
            get => updaterCommand;
            protected set
            {
                // Raises PropertyChanged only when the command actually changes.
                if (Equals(updaterCommand, value))
                {
                    return;
                }

                updaterCommand = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Resolved on the first tick, not when the controller is built.
        /// </summary>
        private readonly Lazy<IConnectionStateManager> lazyConnectivityService
            = new Lazy<IConnectionStateManager>(() => SingletonUtil.Resolve<IConnectionStateManager>());

        private bool isLoaded = false;
        /// <summary>
        /// Marked that this controller is loaded
        /// </summary>
        public bool IsLoaded
        {
            get => isLoaded;
            protected set
            {
                if (isLoaded == value)
                {
                    return;
                }

                isLoaded = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Defines the commands.
        /// </summary>
        protected virtual void SetCommands()
        {
        }

        /// <summary>
        /// Invokes the safety asynchronous command.
        /// </summary>
        /// <param name="action">The action.</param>
        /// <param name="finished"></param>
        protected async Task InvokeSafetyAsyncCommand(Func<Task> action, Func<Task> finished = null)
        {
            // A call made while another is still running is dropped, not queued, so a timer tick
            // that lands during a slow update is simply lost.
            if (isBusy)
            {
                Logger.WriteLine("Method's being busy. Skipped!");

                return;
            }

            isBusy = true;
            try
            {
                if (action != null)
                {
                    await action();
                }
            }
            catch (Exception ex)
            {
                // Errors from action are reported and swallowed; errors thrown by finished reach
                // the caller.
                await ex.SendToSentryAsync(ErrorLevel.Error).ConfigureAwait(false);
            }
            finally
            {
                // The flag is cleared before finished runs, so finished may start another call
                // through this method.
                isBusy = false;
                if (finished != null)
                {
                    await finished();
                }
            }
        }

        /// <summary>
        /// Invokes when update timer elapsed.
        /// </summary>
        private void OnUpdateTimerElapsed()
        {
            // Runs on a thread-pool thread; ticks while offline are skipped with no catch-up.
            if (lazyConnectivityService.Value.IsConnectedToInternet)
            {
                UpdaterCommand?.Execute(null);
            }
        }

        /// <summary>
        /// Starts the timer for polling by default timer or [timerInterval].
        /// </summary>
        void IBaseControllerInternal.StartTimer()
        {
            timerActive = true;
            // Later starts reuse the existing timer and only re-enable it; ticks keep arriving
            // while stopped and are filtered out by the flag.
            if (timer == null)
            {
                // The interval is read only when the timer is first created; changing
                // timerInterval later has no effect. With the default of 10, a tick arrives every
                // 10 seconds.
                timer = Observable.Interval(TimeSpan.FromSeconds(timerInterval)).Where(_ => timerActive);
                timerSubscribiton = timer
                    .ObserveOn(ThreadPoolScheduler.Instance)
                    .Subscribe(_ => OnUpdateTimerElapsed());
            }

            // Refreshes at once when restarting a loaded screen instead of waiting a full
            // interval.
            if (IsLoaded)
            {
                OnUpdateTimerElapsed();
            }
        }

        /// <summary>
        /// Stop the polling timer.
        /// </summary>
        void IBaseControllerInternal.StopTimer()
        {
            timerActive = false;
        }

        /// <summary>
        /// Disposes the specified disposing.
        /// </summary>
        /// <param name="disposing">if set to <c>true</c> [disposing].</param>
        protected virtual void Dispose(bool disposing)
        {
            // Repeated Dispose calls do nothing after the first.
            if (disposed)
            {
                return;
            }
            disposed = true;

            if (disposing)
            {
                // Signals OnBackCancellationToken so running work can stop.
                onBackCancellationTokenSource.Cancel();

                // The subscription is assigned together with the timer in StartTimer.
                if (timer != null)
                {
                    timerSubscribiton.Dispose();
                }
            }
        }

        /// <summary>
        /// Cancels pending work and stops the polling timer.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
