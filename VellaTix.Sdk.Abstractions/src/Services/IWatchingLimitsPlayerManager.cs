/*
 * Declares a disposable contract with a start/stop limit timer, an exceeded flag and an awaitable
 * PIN dialog yielding a bool.
 */
using System;
using System.Threading.Tasks;

namespace VellaTix.Sdk.Abstractions.Services
{
    public interface IWatchingLimitsPlayerManager : IDisposable
    {
        bool IsWatchingLimitExceeded { get; }

        void StartLimitTimer();

        void StopLimitTimer();

        Task<bool> DisplayPinDialogForWatchingLimitsAsync();
    }
}
