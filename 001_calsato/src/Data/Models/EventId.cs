namespace calsato.Data.Models
{
    /// <summary>
    /// Analytics event names as they are logged locally.
    /// </summary>
    public static class EventId
    {
        /// <summary>
        /// The log line of an analytics event; the event reaches analytics only when the platform
        /// has an analytics service.
        /// </summary>
        public static string LogLine(string eventId)
        {
            return App.Tracker == null ? "Event (no analytics service): " + eventId : "Event: " + eventId;
        }
    }
}
