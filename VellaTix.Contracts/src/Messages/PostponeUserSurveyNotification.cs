/*
 * Asks to postpone or to disable the user's survey notification, each with its own flag. The
 * response returns when the next notification is due.
 */
using Dordenor.Common;
using Dordenor.Video.Contracts;
using System;

namespace VellaTix.Contracts.Messages
{
    public class PostponeUserSurveyNotificationArgs : IUserArgs
    {
        public string Token { get; set; }
        public bool PostponeSurveyNotification { get; set; }
        public bool DisableSurveyNotification { get; set; }
    }

    public class PostponeUserSurveyNotificationResponse : ServiceResponse
    {
        public DateTimeOffset NextSurveyNotificationTime { get; set; }
    }
}
