/*
 * Links this iOS app delegate to the rest of the app through DependencyService and the logging
 * extension. WatchBackgroundTimeRemaining polls the time iOS allows the app in the background and
 * asks IAppActions to stop when that time is nearly gone. The other helpers log the tab bar and
 * status bar types, and they log each ad adapter's state once Mobile Ads has initialised.
 */
using Foundation;
using Google.MobileAds;
using System.Threading.Tasks;
using calsato.Controls;
using calsato.DS;
using calsato.Services;
using calsato.Utility;
using UIKit;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;

namespace calsato.iOS
{
    [Register("AppDelegate")]
    public partial class AppDelegate : FormsApplicationDelegate
    {

        private string TAG => GetType().FullName;

        /// <summary>
        /// Runs for the life of the app because the loop has no exit, and each pass first waits
        /// Constants.CHECK_INTERVAL.
        /// </summary>
        private async void WatchBackgroundTimeRemaining()
        {
            while (true)
            {
                await Task.Delay(Constants.CHECK_INTERVAL);
                // BackgroundTimeRemaining reads double.MaxValue while the app is in the
                // foreground, so this fires only in the background with under ten seconds left,
                // and it fires again on every pass until that time runs out.
                if (!UIApplication.SharedApplication.BackgroundTimeRemaining.Equals(double.MaxValue)
                    && UIApplication.SharedApplication.BackgroundTimeRemaining < 10)
                {
                    DependencyService.Get<IAppActions>()?.OnStop();
                }
            }
        }

        private void LogTabBar()
        {
            var tabBar = this.GetTabBar();
            this.Log().Trace("{0}.LogTabBar # {1}", this.GetType().FullName, (tabBar is null) ? "null" : tabBar.GetType().FullName);
        }

        private void LogStatusBar()
        {
            var statusBar = this.GetStatusBar();
            this.Log().Trace("{0}.LogStatusBar # {1}", this.GetType().FullName, (statusBar is null) ? "null" : statusBar.GetType().FullName);
        }

        /// <summary>
        /// Any adapter state other than NotReady is logged as Ready. A null status or a null
        /// adapter map stops the method after the entry log.
        /// </summary>
        private void CompletionHandler(InitializationStatus status)
        {
            this.Log().Debug("(++) {0}.CompletionHandler", this.GetType().FullName);
            if (status is null)
            {
                return;
            }

            var adapterStatusMap = status.GetAdapterStatuses();

            if (adapterStatusMap is null)
                return;

            foreach (var item in adapterStatusMap)
            {
                var values = $"{item.Value.Description} latency:{item.Value.Latency}";
                this.Log().Debug("{0}\nMediationAdapterClassName: {1}\nStatus - {2}\nValues - {3}",
                          GetType().FullName, item.Key,
                          (item.Value.InitializationState == AdapterInitializationState.NotReady) ? "Not Ready" : "Ready",
                          values);
            }
        }
    }
}
