/*
 * Request arguments holding a user token, a language and the ID of one notification.
 */
namespace Dordenor.Video.Contracts.Messages
{
    public class GetNotificationArgs : IUserArgs
    {
        public string Token { get; set; }
        public string Language { get; set; }
        public int NotificationId { get; set; }
    }
}
