// This machine's stand-in for the iOS head's app actions (IAppActions).
using calsato.DS;

namespace calsato.Host
{
    /// <summary>
    /// Keeps whether the progress ring is shown (there is no ring to draw here); outside links go
    /// to the recorded browser.
    /// </summary>
    public class AppActions : IAppActions
    {
        public bool ProgressRing { get; set; }

        public void OnStop()
        {
            FormsHost.WriteLine("[device] background time runs low");
        }

        public void OpenBrowser(string url)
        {
            _ = Xamarin.Essentials.Browser.OpenAsync(url);
        }
    }
}
