/*
 * A reply that tells the client whether to show a survey notification.
 */
using Dordenor.Common;
using Dordenor.Video.Agreements.Messages;

namespace VellaTix.Contracts.Messages
{
    public class CheckSurveyNotificationResponse : ServiceResponse
    {
        public bool ShowSurveyNotification { get; set; }        
    }
}
