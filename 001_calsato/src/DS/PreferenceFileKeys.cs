namespace calsato.DS
{
    /// <summary>
    /// Keys of the app's preferences: the park list's loading delay in milliseconds (double) and
    /// whether a tour is running (bool).
    /// </summary>
    public static class PreferenceFileKeys
    {
        public static readonly string ParkDetailPageLoadDelay = "ParkDetailPageLoadDelay";
        public static readonly string ActiveTour = "ActiveTour";
    }
}
