using System.Collections.Generic;
using System;
using VellaTix.Sdk.Abstractions.Infrastructure;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Controls
{
    /// <summary>
    /// WebView with extra properties to implement JavaScript interface
    /// </summary>
    public class TalladexWebView : WebView
    {
        /// <summary>
        /// Event Handlers for JavaScript calls
        /// </summary>
        public IDictionary<string, IWebViewEventHandler> EventHandlers { get; private set; } = new Dictionary<string, IWebViewEventHandler>();

        /// <summary>
        /// Cookies to be sent with each request
        /// </summary>
        public IDictionary<string, string> Cookies { get; private set; } = new Dictionary<string, string>();

        /// <summary>
        /// Base URL for all relative urls in TalladexWebView
        /// </summary>
        private string baseUrl;
        public string BaseUrl { get { return baseUrl; } set {
                // Same text, or both null, raises no notice.
                if(string.Equals(baseUrl, value, StringComparison.Ordinal))
                {
                    return;
                }

                baseUrl = value;
                // The field is set first, so listeners read the new value.
                OnPropertyChanged(nameof(BaseUrl));
            } }

        /// <summary>
        /// Adds new JS event handler
        /// </summary>
        /// <param name="eventId">Identifier provided by JS and module</param>
        /// <param name="eventHandler">Event Handler from module</param>
        public void AddNewEventHandler(string eventId, IWebViewEventHandler eventHandler)
        {
            // The indexer replaces any handler already held for this id rather than throwing. A
            // null id throws.
            EventHandlers[eventId] = eventHandler;
        }

        /// <summary>
        /// Add Cookie to be sent with each request
        /// </summary>
        /// <param name="key">Cookie name</param>
        /// <param name="value">Cookie value</param>
        public void AddCookie(string key, string value)
        {
            Cookies[key] = value;
            // The dictionary is changed in place and its reference stays the same, so the notice
            // is raised by hand. It is raised even when the value is unchanged.
            OnPropertyChanged(nameof(Cookies));
        }
    }
}
