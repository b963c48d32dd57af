/*
 * Acquires content for a codename and reports the outcome through callbacks: an HTTP error,
 * success with playback data, or a session limit with a string.
 */
using System;
using System.Threading.Tasks;

namespace VellaTix.Sdk.Abstractions.Services
{
    public interface IAcquireContentManager
    {
        Task CallAcquireContentAsync(string codename, bool isLive, Func<Task> httpErrorHandler, Func<Data.PlaybackData, Task> successHandler, Func<string, Task> capSessionLimitHandler, bool isFreeAccess);
    }
}
