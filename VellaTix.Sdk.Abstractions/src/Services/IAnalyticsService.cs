/*
 * Analytics: page views, events by category and action or by name with parameters, and the user
 * id.
 */
using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.Services
{
    public interface IAnalyticsService
    {
        void SendView(string pageName, string className);
        void SendEvent(string eventCategory, string eventAction, string eventLabel = null);
        void SendEvent(string eventName, Dictionary<string, string> eventParams = null);
        void SetUserId(string userId);
    }
}
