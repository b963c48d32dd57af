/*
 * Request to mark the listed notification ids as read for the token's user.
 */
using System.Collections.Generic;

namespace Dordenor.Video.Messages
{
    public class MarkAsReadArgs
    {
        public string Token { get; set; }
        public IList<int> NotificationIds { get; set; }
    }
}
