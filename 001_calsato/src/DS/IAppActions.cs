namespace calsato.DS
{
    /// <summary>
    /// App-level actions that the app and platform code ask the platform head to carry out.
    /// </summary>
    public interface IAppActions
    {
        /// <summary>
        /// Called when the app is in the background and its remaining background time runs low.
        /// </summary>
        void OnStop();

        /// <summary>
        /// Opens the address outside the app, in the system browser.
        /// </summary>
        void OpenBrowser(string url);

        /// <summary>
        /// The progress ring shown over the app while it waits on the web API.
        /// </summary>
        bool ProgressRing { get; set; }
    }
}
