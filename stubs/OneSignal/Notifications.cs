// Stand-in for the OneSignal SDK types the code names as parameter types: OSNotification and
// OSNotificationOpenedResult (v3, Com.OneSignal.Abstractions), Notification and
// NotificationOpenedResult (v4, OneSignalSDK.Xamarin.Core). No push service exists here, so none
// is ever created by the SDK side; no member of them is used.
namespace Com.OneSignal.Abstractions
{
    public class OSNotification
    {
    }

    public class OSNotificationOpenedResult
    {
    }
}

namespace OneSignalSDK.Xamarin.Core
{
    public class Notification
    {
    }

    public class NotificationOpenedResult
    {
    }
}
