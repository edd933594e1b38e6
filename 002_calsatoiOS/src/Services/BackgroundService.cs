/*
 * Starts background work for IBackgroundService by asking iOS for background time through
 * Periodic.
 */
using Foundation;
using calsato.Services;
using calsato.iOS.Services;

[assembly: Xamarin.Forms.Dependency(typeof(BackgroundService))]

namespace calsato.iOS.Services
{
    public class BackgroundService : IBackgroundService
    {
        static bool isStarted = false;

        public void StartBackgroundTasks()
        {
            this.Log().Debug("++ Start {0}.StartBackgroundTasks", this.GetType().FullName);
            // Each call makes a new Periodic, so repeated calls request separate background tasks,
            // each numbered one above the last.
            new Periodic().Start();
            this.Log().Debug("-- Start {0}.StartBackgroundTasks", this.GetType().FullName);
        }
    }
}
