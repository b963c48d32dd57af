/*
 * Shows each incoming message in a user message popup, in list order. Each popup open is awaited
 * before the next one starts, and an empty list opens nothing.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Services;

namespace VellaTix.Sdk.XF.Services.Implementations
{
    public class NotificationMessageService : INotificationMessageService
    {
        private readonly INavigationService navigationService;

        public NotificationMessageService(INavigationService navigationService)
        {
            this.navigationService = navigationService;
        }
        
        public async Task HandleMessagesAsync(List<MessageResult> messages)
        {
            foreach (var message in messages)
            {
                await navigationService.NavigationPopups.OpenPopupAsync("UserMessagePopup", message);
            }
        }
    }
}
