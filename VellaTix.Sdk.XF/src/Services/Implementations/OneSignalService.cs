/*
 * Wraps the OneSignal SDK's default instance. Init records the app id, attaches the will-show and
 * opened handlers once, and initializes the SDK. Each incoming or opened notification goes to a
 * handler service resolved in its own child lifetime scope. StopService detaches the handlers and
 * makes the push token and user id read as null until Init runs again, which also makes
 * IsRegistered false.
 */
using Autofac;
using OneSignalSDK.Xamarin;
using OneSignalSDK.Xamarin.Core;

namespace VellaTix.Sdk.XF.Services.Implementations
{
    /// <summary>
    /// Push registration through the OneSignal SDK: Init starts it with the app id and hands the
    /// notifications that arrive to IOneSignalNotificationReceivedService and those the user opens to
    /// IOneSignalNotificationOpenedService; the push token and user id are the SDK's subscription of
    /// this install (none until it is subscribed).
    /// </summary>
    public class OneSignalService : VellaTix.Sdk.Abstractions.Services.IOneSignalService, Dordenor.Sdk.Abstractions.Services.IOneSignalService
    {
        private readonly ILifetimeScope scope;
        /// <summary>
        /// True from Init until StopService. It keeps the handlers from being attached twice, or
        /// detached when they were never attached.
        /// </summary>
        private bool isInitialized;
        /// <summary>
        /// Set by StopService. It hides the SDK's subscription while stopped, even though the SDK
        /// may still hold one.
        /// </summary>
        private bool isStopped;

        public OneSignalService(ILifetimeScope scope)
        {
            this.scope = scope;
        }

        public string AppId { get; private set; }

        public bool IsRegistered => !string.IsNullOrEmpty(PushToken);

        public string PushToken => isStopped ? null : OneSignal.Default.PushSubscriptionState?.pushToken;

        public string UserId => isStopped ? null : OneSignal.Default.PushSubscriptionState?.userId;

        public void Init(string oneSignalAppId)
        {
            AppId = oneSignalAppId;
            // Calling Init again while running only re-initializes the SDK with the new id; the
            // handlers stay attached once.
            if (!isInitialized)
            {
                OneSignal.Default.NotificationWillShow += OnNotificationWillShow;
                OneSignal.Default.NotificationOpened += OnNotificationOpened;
            }

            OneSignal.Default.Initialize(oneSignalAppId);
            isInitialized = true;
            isStopped = false;
        }

        public bool CheckIsOneSignalInitialized() => isInitialized;

        /// <summary>
        /// Safe to call repeatedly: the second call finds isInitialized false and only sets the
        /// flags again.
        /// </summary>
        public void StopService()
        {
            if (isInitialized)
            {
                OneSignal.Default.NotificationWillShow -= OnNotificationWillShow;
                OneSignal.Default.NotificationOpened -= OnNotificationOpened;
            }

            isInitialized = false;
            isStopped = true;
        }

        public void Dispose()
        {
            StopService();
        }

        private Notification OnNotificationWillShow(Notification notification)
        {
            // Each notification gets a fresh child scope, so the handler service is resolved for
            // this notification alone and disposed with the scope. If no handler is registered,
            // ResolveOptional gives null and the notification is passed over.
            using (var innerScope = scope.BeginLifetimeScope())
            {
                innerScope.ResolveOptional<IOneSignalNotificationReceivedService>()?.HandleNotificationReceived(notification);
            }

            // The notification is returned as it came; the handler service cannot replace it here.
            return notification;
        }

        private void OnNotificationOpened(NotificationOpenedResult result)
        {
            using (var innerScope = scope.BeginLifetimeScope())
            {
                innerScope.ResolveOptional<IOneSignalNotificationOpenedService>()?.HandleNotificationOpened(result);
            }
        }
    }
}
