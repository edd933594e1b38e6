using System.Collections.Generic;


namespace calsato.DS
{
    /// <summary>
    /// Device service for analytics. The logging calls differ only in how many parameters go with
    /// an event: none, one name and value pair, or a dictionary.
    /// </summary>
    public interface IFirebaseAnalytics
    {

        /// <summary>
        ///     Logs Screen event
        /// </summary>
        /// <param name="screenName"></param>
        void LogScreen(string screenName);

        /// <summary>
        ///     Logs Analytics Event
        /// </summary>
        /// <param name="eventId">Event Id</param>
        void LogEvent(string eventId);

        /// <summary>
        ///     Logs Analytics Event
        /// </summary>
        /// <param name="eventId">Event Id</param>
        /// <param name="paramName">Parameter Name</param>
        /// <param name="value">Parameter Value</param>
        void LogEvent(string eventId, string paramName, string value);

        /// <summary>
        ///     Logs Analytics Event
        /// </summary>
        /// <param name="eventId">Event Id</param>
        /// <param name="parameters">Parameter Dictionary</param>
        void LogEvent(string eventId, IDictionary<string, string> parameters);

        void SetUserId(string userId);
    }
}
