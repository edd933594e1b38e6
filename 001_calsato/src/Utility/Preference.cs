namespace calsato.Utility
{
    /// <summary>
    /// The app's preferences file. Xamarin.Essentials keeps the preferences and makes its store
    /// itself, so setting it up only marks it made.
    /// </summary>
    public static partial class Preference
    {
        public static bool IsPreferenceFileCreated { get; private set; }

        public static void InitializeSharedPreference()
        {
            IsPreferenceFileCreated = true;
        }
    }
}
