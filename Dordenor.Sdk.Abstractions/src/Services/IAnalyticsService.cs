using System.Collections.Generic;

namespace Dordenor.Sdk.Abstractions.Services
{
    /// <summary>
    /// Sends views, events and the user id to analytics.
    /// </summary>
    public interface IAnalyticsService
    {
        /// <summary>
        /// Reports a custom view within the app.
        /// </summary>
        /// <param name="pageName">Name of the test page.</param>
        /// <param name="className">Name of the class to track in Google Analytics.</param>
        void SendView(string pageName, string className);

        /// <summary>
        /// Reports a custom analytics event.
        /// </summary>
        /// <param name="eventCategory">Required. This parameter defines event category</param>
        /// <param name="eventAction">Required. This parameter defines event action</param>
        /// <param name="eventLabel">Optional. This parameter defines event label</param>
        void SendEvent(string eventCategory, string eventAction, string eventLabel = null);

        /// <summary>
        /// Reports analytics event
        /// </summary>
        /// <param name="eventName">Required. This parameter defines event name</param>
        /// <param name="eventParams">Optional. This parameter defines event params</param>
        void SendEvent(string eventName, Dictionary<string, string> eventParams = null);

        /// <summary>
        /// Set data (MSISDN) to event
        /// </summary>
        void SetUserId(string userId);
    }
}
