/*
 * Reacts to a OneSignal notification being received.
 */
using Com.OneSignal.Abstractions;

namespace Dordenor.Sdk.Abstractions.Services
{
    public interface IOneSignalNotificationReceivedService
    {
        void HandleNotificationReceived(OSNotification notification);
    }
}
