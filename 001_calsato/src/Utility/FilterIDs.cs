namespace calsato.Utility
{
    /// <summary>
    /// Filters matched by their own rule rather than by the parks' amenities and units: the parks
    /// of a location, and the parks of the user's passport.
    /// </summary>
    public enum FilterIDs
    {
        LOCATION,
        MY_LORDALIA
    }

    public static class FilterIDsExtensions
    {
        /// <summary>
        /// The filter's id in the filter data.
        /// </summary>
        public static string GetCode(this FilterIDs filter)
        {
            return filter == FilterIDs.LOCATION ? "location" : "my-passport";
        }
    }
}
