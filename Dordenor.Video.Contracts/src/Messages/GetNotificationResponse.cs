/*
 * Service response returning one notification, reusing the Notification type nested in
 * GetNotificationsResponse.
 */
using Dordenor.Common;
using Dordenor.Video.Messages;

namespace Dordenor.Video.Contracts.Messages
{
    public class GetNotificationResponse : ServiceResponse
    {
        public GetNotificationsResponse.Notification Notification { get; set; }
    }
}
