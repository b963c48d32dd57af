/*
 * Reacts to a OneSignal notification being opened, given the open result.
 */
using Com.OneSignal.Abstractions;

namespace Dordenor.Sdk.Abstractions.Services
{
    public interface IOneSignalNotificationOpenedService
    {
        void HandleNotificationOpened(OSNotificationOpenedResult result);
    }
}
