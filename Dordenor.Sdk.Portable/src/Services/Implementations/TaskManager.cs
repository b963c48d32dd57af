using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Dordenor.Sdk.Abstractions.Services;
using Dordenor.Sdk.Portable.Extensions;
using Dordenor.Sdk.Portable.Sentry.Data;

namespace Dordenor.Sdk.Portable.Services.Implementations
{
    /// <summary>
    /// Runs a task once at a given time, on the thread pool. A key holds one pending task at a
    /// time; the key is freed when its task starts or is cancelled. A start time in the past runs
    /// the task at once. Also serves the VellaTix interface.
    /// </summary>
    public class TaskManager : ITaskManager, VellaTix.Sdk.Abstractions.Services.ITaskManager
    {
        private readonly ConcurrentDictionary<string, ScheduledTask> tasks = new ConcurrentDictionary<string, ScheduledTask>();

        public bool Schedule(string key, DateTimeOffset taskStartTime, Func<Task> task)
        {
            var scheduled = new ScheduledTask(taskStartTime);
            if (key == null || task == null || !tasks.TryAdd(key, scheduled))
            {
                return false;
            }

            _ = RunAsync(key, scheduled, task);
            return true;
        }

        public string Schedule(DateTimeOffset taskStartTime, Func<Task> task)
        {
            var key = Guid.NewGuid().ToString();
            return Schedule(key, taskStartTime, task) ? key : null;
        }

        public bool Cancel(string key)
        {
            if (key == null || !tasks.TryRemove(key, out var scheduled))
            {
                return false;
            }

            scheduled.Cancellation.Cancel();
            return true;
        }

        public void CancelAll()
        {
            foreach (var key in tasks.Keys)
            {
                Cancel(key);
            }
        }

        /// <summary>
        /// Null when no task is pending under the key.
        /// </summary>
        public DateTimeOffset? TaskScheduleTime(string key)
        {
            return key != null && tasks.TryGetValue(key, out var scheduled) ? scheduled.StartTime : (DateTimeOffset?)null;
        }

        private async Task RunAsync(string key, ScheduledTask scheduled, Func<Task> task)
        {
            try
            {
                var delay = scheduled.StartTime - DateTimeOffset.Now;
                if (delay > TimeSpan.Zero)
                {
                    await Task.Delay(delay, scheduled.Cancellation.Token).ConfigureAwait(false);
                }

                // Removing only this entry keeps a task scheduled again under the same key.
                if (!((ICollection<KeyValuePair<string, ScheduledTask>>)tasks).Remove(new KeyValuePair<string, ScheduledTask>(key, scheduled)))
                {
                    return;
                }

                await task().ConfigureAwait(false);
            }
            catch (OperationCanceledException)
            {
            }
            catch (Exception e)
            {
                await e.SendToSentryAsync(ErrorLevel.Error).ConfigureAwait(false);
            }
        }

        private class ScheduledTask
        {
            public ScheduledTask(DateTimeOffset startTime)
            {
                StartTime = startTime;
            }

            public DateTimeOffset StartTime { get; }

            public CancellationTokenSource Cancellation { get; } = new CancellationTokenSource();
        }
    }
}
