namespace calsato.DS
{
    /// <summary>
    /// App-wide actions the platform carries out.
    /// </summary>
    public interface IAppActions
    {
        /// <summary>
        /// The progress ring shown over the app while it waits on the web API.
        /// </summary>
        bool ProgressRing { get; set; }
    }
}
