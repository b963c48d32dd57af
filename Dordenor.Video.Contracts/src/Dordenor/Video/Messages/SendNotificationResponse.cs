/*
 * Reply to sending a notification, carrying the notification's id.
 */
using Dordenor.Common;

namespace Dordenor.Video.Messages
{
    public class SendNotificationResponse : ServiceResponse
    {
        public int NotificationId { get; set; }
    }
}
