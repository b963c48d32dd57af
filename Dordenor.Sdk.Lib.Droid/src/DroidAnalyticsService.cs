/*
 * Sends analytics events, screen views and the user id to Firebase Analytics through a static
 * instance that is set from outside. Every method does nothing while that instance is null, and
 * every event or screen name passes through FixEventName first.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

using Android.OS;

using Firebase.Analytics;

using Dordenor.Sdk.Abstractions.Services;

using Plugin.CurrentActivity;

namespace Dordenor.Sdk.Lib.Droid.Services.Implementations
{
    public class DroidAnalyticsService : IAnalyticsService, VellaTix.Sdk.Abstractions.Services.IAnalyticsService
    {
        public static FirebaseAnalytics FirebaseInstance { get; set; }

        public void SendEvent(string eventCategory, string eventAction, string eventLabel = null)
        {
            if (FirebaseInstance == null)
                return;

            // The category becomes the event name; the action and, when not blank, the label are
            // sent as string parameters.
            var bundle = new Bundle();
            bundle.PutString("EventAction", eventAction);
            if (!string.IsNullOrWhiteSpace(eventLabel))
                bundle.PutString("EventLabel", eventLabel);

            FirebaseInstance.LogEvent(this.FixEventName(eventCategory), bundle);
        }

        public void SendEvent(string eventName, Dictionary<string, string> eventParams = null)
        {
            if (FirebaseInstance == null)
                return;

            var bundle = new Bundle();
            if (eventParams != null && eventParams.Count > 0)
                foreach (var param in eventParams)
                    bundle.PutString(param.Key, param.Value);

            FirebaseInstance.LogEvent(this.FixEventName(eventName), bundle);
        }

        public void SendView(string pageName, string className)
        {
            if (FirebaseInstance == null)
                return;

            // Only the page name is normalised; the class name is passed as given.
            FirebaseInstance.SetCurrentScreen(CrossCurrentActivity.Current.Activity, this.FixEventName(pageName), className);
        }

        public void SetUserId(string userId)
        {
            if (FirebaseInstance == null)
                return;

            FirebaseInstance.SetUserId(userId);
        }

        /// <summary>
        /// Turns a name into lowercase letters, digits and underscores, at most 40 characters long.
        /// Each run of other characters becomes one underscore, so "Sign In / Step-2" gives
        /// "Sign_In_Step_2" and then "sign_in_step_2". A blank name becomes "unknown".
        /// </summary>
        private string FixEventName(string eventName)
        {
            if (string.IsNullOrWhiteSpace(eventName))
                return "unknown";

            eventName = Regex.Replace(eventName, "[^a-zA-Z0-9_]+", "_", RegexOptions.Compiled);
            return eventName.Substring(0, Math.Min(40, eventName.Length)).ToLower(); //Firebase has 40 characters relatively pretty harsh limits on event names
        }
    }
}
