using OneSignalSDK.Xamarin.Core;
using VellaTix.Sdk.Abstractions.Contracts.Messages;

namespace VellaTix.Sdk.XF.Services.Implementations
{
    /// <summary>
    /// A push notification that arrived: its title and text are kept as a message from push (id -1),
    /// which the user messages show next, with the operator's unread ones.
    /// </summary>
    public class OneSignalNotificationReceivedService : IOneSignalNotificationReceivedService
    {
        private readonly IUserMessageService userMessageService;

        public OneSignalNotificationReceivedService(IUserMessageService userMessageService)
        {
            this.userMessageService = userMessageService;
        }

        public void HandleNotificationReceived(Notification notification)
        {
            userMessageService.AddPushUserMessage(new MessageResult { Id = -1, Title = notification.title, Text = notification.body });
        }
    }
}
