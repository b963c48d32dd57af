/*
 * Reply listing a user's notifications; each Notification carries its id, message codename and
 * text, optional title and link, when it happened, and whether it was read.
 */
using System;
using Dordenor.Common;

namespace Dordenor.Video.Messages
{
    public class GetNotificationsResponse : ServiceResponse
    {
        public class Notification
        {
            public string MessageCodename { get; set; }
            public string Message { get; set; }
            public DateTimeOffset TimeOfOccurrence { get; set; }
            public int Id { get; set; }
            public string Url { get; set; }
            public string Title { get; set; }
            public bool IsRead { get; set; }
        }
        public Notification[] Notifications { get; set; }
    }
}
