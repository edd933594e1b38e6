namespace calsato
{
    /// <summary>
    /// The app's texts by key, for the view models that look them up by name.
    /// </summary>
    public static class HelperManager
    {
        /// <summary>
        /// The AppResource text of the key; null when there is none.
        /// </summary>
        public static string GetResourceString(string key)
        {
            return AppResource.ResourceManager.GetString(key, AppResource.Culture);
        }
    }
}
