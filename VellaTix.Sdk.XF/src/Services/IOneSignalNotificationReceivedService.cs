/*
 * Handles a received OneSignal Notification.
 */
using OneSignalSDK.Xamarin.Core;

namespace VellaTix.Sdk.XF.Services
{
    public interface IOneSignalNotificationReceivedService
    {
        void HandleNotificationReceived(Notification notification);
    }
}
