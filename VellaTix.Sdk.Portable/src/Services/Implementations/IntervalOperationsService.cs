/*
 * Runs a caller-supplied asynchronous operation repeatedly on an Rx timer, every 60 seconds unless
 * another interval is given. Starting again disposes the current subscription before subscribing
 * anew, so one instance drives one periodic operation at a time. Stopping or disposing ends the
 * repetition by disposing that subscription.
 */
using System;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Threading.Tasks;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    /// <summary>
    /// Класс для выполнения каких-либо операций с определенным интервалом.
    /// </summary>
    public class IntervalOperationsService : IIntervalOperationsService, IDisposable
    {
        private IObservable<long> intervalObservable;
        private IDisposable subscription;

        #region IDisposable

        private bool disposed;

        #endregion

        /// <summary>
        /// Запускает периодическую операцию.
        /// </summary>
        /// <param name="task">Операция.</param>
        /// <param name="interval">Интервал выполнения.</param>
        public void StartIntervalOperation(Func<Task> task, TimeSpan? interval = null)
        {
            // A null interval falls back to 60 seconds.
            var realInterval = interval ?? TimeSpan.FromSeconds(60);

            if (intervalObservable == null)
            {
                intervalObservable = Observable.Interval(realInterval);
            }

            // Disposing the earlier subscription first makes a restart replace the schedule
            // instead of adding a second one.
            subscription?.Dispose();

            // Each tick is moved onto the thread pool and calls the delegate; the tick counter
            // itself is ignored.
            subscription = intervalObservable
                .ObserveOn(ThreadPoolScheduler.Instance)
                .Subscribe(l => { task.Invoke(); });
        }

        /// <summary>
        /// Останавливает периодическую операцию.
        /// </summary>
        public void StopIntervalOperation()
        {
            subscription?.Dispose();
        }

        #region IDisposable impl

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Repeated Dispose calls return here and do nothing.
            if (disposed)
            {
                return;
            }

            disposed = true;
            if (disposing)
            {
                subscription?.Dispose();
            }
        }

        #endregion
    }
}
