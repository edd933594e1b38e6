namespace calsato.DS
{
    /// <summary>
    /// The user agent the platform's web views send.
    /// </summary>
    public interface IUserAgent
    {
        void SetUserAgent(string userAgent);
    }
}
