// Stand-in for the OneSignal SDK: the types the code names (v3 OSNotification and
// OSNotificationOpenedResult of Com.OneSignal.Abstractions; v4 Notification,
// NotificationOpenedResult and PushSubscriptionState of OneSignalSDK.Xamarin.Core) and the v4 entry
// point OneSignal.Default (Initialize, the push subscription, NotificationWillShow,
// NotificationOpened), which the real SDK holds in its platform assembly. The push service is a
// device here: Initialize with an app id subscribes this install (a new subscription id and push
// token), and OpenNotification is a notification arriving and the user tapping it.
using System;
using System.Collections.Generic;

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
        public string title;
        public string body;
    }

    public sealed class NotificationOpenedResult
    {
        public Notification notification;
    }

    public sealed class PushSubscriptionState
    {
        public string userId;
        public bool isSubscribed;
        public string pushToken;
    }
}

namespace OneSignalSDK.Xamarin
{
    using OneSignalSDK.Xamarin.Core;

    public sealed class OneSignal
    {
        public delegate Notification NotificationWillShowDelegate(Notification notification);

        public delegate void NotificationActionDelegate(NotificationOpenedResult result);

        public static OneSignal Default { get; } = new OneSignal();

        /// <summary>Raised when a notification arrives; the handler answers the one to show, or null for none.</summary>
        public event NotificationWillShowDelegate NotificationWillShow;

        /// <summary>Raised when the user opens a notification.</summary>
        public event NotificationActionDelegate NotificationOpened;

        /// <summary>Empty (not subscribed) until Initialize.</summary>
        public PushSubscriptionState PushSubscriptionState { get; private set; } = new PushSubscriptionState();

        /// <summary>Subscribes this install to pushes once; without an app id nothing starts.</summary>
        public void Initialize(string appId)
        {
            if (string.IsNullOrEmpty(appId) || PushSubscriptionState.isSubscribed)
                return;
            PushSubscriptionState = new PushSubscriptionState
            {
                userId = Guid.NewGuid().ToString(),
                pushToken = Guid.NewGuid().ToString("N"),
                isSubscribed = true,
            };
        }

        /// <summary>
        /// The device: a notification sent to this install arrives and the user taps it. Only a
        /// subscribed install receives it; one the app chooses not to show can't be tapped.
        /// </summary>
        public bool OpenNotification(Notification notification)
        {
            if (!PushSubscriptionState.isSubscribed)
                return false;
            var shown = NotificationWillShow == null ? notification : NotificationWillShow(notification);
            if (shown == null)
                return false;
            NotificationOpened?.Invoke(new NotificationOpenedResult { notification = shown });
            return true;
        }
    }
}
