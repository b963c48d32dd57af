/*
 * Schedules tasks to start at a given time, either under a caller key or under a returned string,
 * and cancels them by key or all at once.
 */
using System;
using System.Threading.Tasks;

namespace Dordenor.Sdk.Abstractions.Services
{
    public interface ITaskManager
    {
        bool Cancel(string key);

        void CancelAll();

        bool Schedule(string key, DateTimeOffset taskStartTime, Func<Task> task);

        string Schedule(DateTimeOffset taskStartTime, Func<Task> task);
    }
}
