/*
 * Holds fixed web addresses of the parks department's program pages as static strings, along with
 * the site root that relative links resolve against. Each program address begins with that root.
 * The root ends in a slash, so a relative path such as "state-parks/x" can be appended directly.
 */
namespace calsato.Utility
{
    /// <summary>
    /// The fields are static readonly rather than const, so callers read them at run time and do
    /// not copy them into their own assemblies when compiled.
    /// </summary>
    public static class UrlMap
    {
        public static readonly string TEXAS_OUTDOOR_FAMILY = "https://www.parksdept.example/state-parks/calsato-outdoor-families";
        /// <summary>
        /// This path names a fixed year, so it always points at that one year's page.
        /// </summary>
        public static readonly string FREE_FISHING_PARKS = "https://www.parksdept.example/fishboat/fish/action/free_fishing_day_2019.phtml";
        public static readonly string GEOCACHE_CHALLENGE = "https://www.parksdept.example/state-parks/find-and-discover/geocache-challenge";
        public static readonly string JUNIOR_RANGER_PROGRAM = "https://www.parksdept.example/state-parks/outdoor-skills-education/junior-ranger-program";
        public static readonly string ARTS_IN_PARKS = "https://www.parksdept.example/state-parks/get-involved/arts-in-state-parks";
        public static readonly string TEXAS_BUFFALO_SOLDIERS = "https://www.parksdept.example/state-parks/find-and-discover/texas-buffalo-soldiers";
        public static readonly string TEXAS_CCC_PARKS = "https://www.parksdept.example/state-parks/find-and-discover/texas-ccc-parks";
        public static readonly string TEXAS_STATE_PARKS_AMBASSADORS = "https://www.parksdept.example/state-parks/get-involved/texas-state-parks-ambassadors";
        public static readonly string DARK_SKIES_PROGRAM = "https://www.parksdept.example/state-parks/things-to-do/stargazing";

        // The parks department's site, that relative links of its pages resolve against
        public static readonly string LANLEBEX_BASE_URL = "https://www.parksdept.example/";
    }
}
