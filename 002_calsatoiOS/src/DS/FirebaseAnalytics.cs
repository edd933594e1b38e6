/*
 * Sends analytics events to Firebase on iOS and is registered as the Xamarin.Forms dependency for
 * IFirebaseAnalytics. Each method builds a dictionary with four fixed keys. Screen views and plain
 * events are logged under the event name "button_click". The overloads that take extra parameters
 * log under the caller's event id and merge those parameters in.
 */
#region

using System;
using System.Collections.Generic;
using Firebase.Analytics;
using UIKit;
using calsato.DS;
using calsato.iOS.DS;
using Xamarin.Forms;

#endregion

[assembly: Xamarin.Forms.Dependency(typeof(FirebaseAnalytics))]
namespace calsato.iOS.DS
{
    public class FirebaseAnalytics : IFirebaseAnalytics
    {
        public void LogScreen(string screenName)
        {
            var param = new Dictionary<object, object> {
                { "screen_group", "views" },
                { "screen_name", screenName },
                { "page_name", screenName },
                { "button_click_data", String.Empty }
            };
            // Screen views are logged as a button_click event with an empty button_click_data,
            // told apart by screen_group "views".
            Analytics.LogEvent ("button_click", param);
        }
        public void LogEvent(string eventId)
        {
            var param = new Dictionary<object, object> {
                { "screen_group", "buttons" },
                { "screen_name", eventId },
                { "page_name", "home" },
                { "button_click_data", eventId }
            };
            Analytics.LogEvent("button_click", param);
        }
        public void LogEvent(string eventId, string paramName, string value)
        {
            var param = new Dictionary<object, object> {
                { "screen_group", "verUpdate" },
                { "screen_name", eventId },
                { "page_name", "home" },
                { "button_click_data", eventId }
            };
            // Assigning through the indexer means a paramName equal to one of the four fixed keys
            // replaces its value rather than throwing.
            param[paramName] = value;
            Analytics.LogEvent(eventId, param);
        }

        public void LogEvent(string eventId, IDictionary<string, string> parameters)
        {
            var param = new Dictionary<object, object> {
                { "screen_group", "verUpdate" },
                { "screen_name", eventId },
                { "page_name", "home" },
                { "button_click_data", eventId }
            };
            // Later entries overwrite fixed keys of the same name; for example, a "page_name"
            // entry replaces "home".
            foreach (var parameter in parameters)
                param[parameter.Key] = parameter.Value;
            Analytics.LogEvent(eventId, param);
        }
        /// <summary>
        /// Sets the user id that the following events are logged under.
        /// </summary>
        public void SetUserId(string userId)
        {
            Analytics.SetUserId (userId);
        }
    }
}
