namespace calsato.DS
{
    /// <summary>
    /// Fetches a file from the web onto the device and hands it on there (e.g. an event's
    /// calendar file).
    /// </summary>
    public interface IDownloader
    {
        void DownloadFile(string url);
    }
}
