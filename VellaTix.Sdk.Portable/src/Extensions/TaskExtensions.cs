using System;
using System.Threading.Tasks;

namespace VellaTix.Sdk.Portable.Extensions
{
    public static class TaskExtensions
    {
        /// <summary>
        /// Lets a task run on without being awaited (fire and forget): a failure is written to the log
        /// instead of going unobserved; a cancellation is not a failure. A null task is ignored.
        /// </summary>
        public static void ExecuteTask(this Task task)
        {
            task?.ContinueWith(t =>
            {
                var exception = t.Exception?.GetBaseException();
                if (exception != null)
                    Logger.WriteException("ExecuteTask: the task failed", exception);
            }, TaskContinuationOptions.OnlyOnFaulted | TaskContinuationOptions.ExecuteSynchronously);
        }
    }
}
