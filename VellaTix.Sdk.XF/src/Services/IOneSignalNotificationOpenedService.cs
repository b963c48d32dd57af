/*
 * Handles a OneSignal NotificationOpenedResult.
 */
using OneSignalSDK.Xamarin.Core;

namespace VellaTix.Sdk.XF.Services
{
    public interface IOneSignalNotificationOpenedService
    {
        void HandleNotificationOpened(NotificationOpenedResult result);
    }
}
