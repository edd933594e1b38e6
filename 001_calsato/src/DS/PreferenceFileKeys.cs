namespace calsato.DS
{
    /// <summary>
    /// Keys of the app's preferences: the park list's loading delay in milliseconds (double),
    /// whether a tour is running (bool), the park detail's image auto-slide interval in
    /// milliseconds (int) and the id of its web map (string).
    /// </summary>
    public static class PreferenceFileKeys
    {
        public static readonly string ParkDetailPageLoadDelay = "ParkDetailPageLoadDelay";
        public static readonly string ActiveTour = "ActiveTour";
        public static readonly string ParkImageAutoSlide = "ParkImageAutoSlide";
        public static readonly string WebmapUuid = "WebmapUuid";
    }
}
