/*
 * Declares three notification operations; GetNotification's message types come from
 * Contracts.Messages, the other two from Dordenor.Video.Messages.
 */
using Dordenor.Video.Messages;

namespace Dordenor.Video
{
  public interface INotificationService
  {
    GetNotificationsResponse GetNotifications(GetNotificationsArgs args);

    Contracts.Messages.GetNotificationResponse GetNotification(Contracts.Messages.GetNotificationArgs args);

    MarkAsReadResponse MarkAsRead(MarkAsReadArgs args);
  }
}
