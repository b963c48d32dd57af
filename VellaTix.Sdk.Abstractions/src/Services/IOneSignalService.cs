/*
 * Wraps OneSignal push. Init takes an app id, and callers can then read the registration state,
 * push token and user id.
 */
using System;

namespace VellaTix.Sdk.Abstractions.Services
{
    public interface IOneSignalService : IDisposable
    {
        void Init(string oneSignalAppId);

        bool IsRegistered { get; }

        string PushToken { get; }

        string UserId { get; }

        void StopService();

        bool CheckIsOneSignalInitialized();
    }
}
