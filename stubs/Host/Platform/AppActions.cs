// This machine's stand-in for the iOS head's app actions (IAppActions).
using calsato.DS;

namespace calsato.Host
{
    /// <summary>
    /// Keeps whether the progress ring is shown; there is no ring to draw here.
    /// </summary>
    public class AppActions : IAppActions
    {
        public bool ProgressRing { get; set; }
    }
}
