using OneSignalSDK.Xamarin.Core;
using VellaTix.Sdk.Portable.Extensions;

namespace VellaTix.Sdk.XF.Services.Implementations
{
    /// <summary>
    /// A push notification the user tapped: the operator's unread messages are fetched and shown
    /// (and marked as read), which is what the pushes announce.
    /// </summary>
    public class OneSignalNotificationOpenedService : IOneSignalNotificationOpenedService
    {
        private readonly IUserMessageService userMessageService;

        public OneSignalNotificationOpenedService(IUserMessageService userMessageService)
        {
            this.userMessageService = userMessageService;
        }

        public void HandleNotificationOpened(NotificationOpenedResult result)
        {
            userMessageService.GetUserMessagesAndMarkAsReadAsync().ExecuteTask();
        }
    }
}
