/*
 * Initializes OneSignal with an app id and exposes registration state, push token and user id.
 */
namespace Dordenor.Sdk.Abstractions.Services
{
    public interface IOneSignalService
    {
        void Init(string oneSignalAppId);

        bool IsRegistered { get; }

        string PushToken { get; }

        string UserId { get; }
    }
}
