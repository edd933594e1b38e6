/*
 * Opens the iOS Settings app at this app's page, registered as the Xamarin.Forms dependency for
 * IAppSettingsHelper.
 */
using calsato.DS;
using calsato.iOS.DS;
using UIKit;
using Foundation;


[assembly: Xamarin.Forms.Dependency(typeof(AppSettingsHelper))]
namespace calsato.iOS.DS
{
    public class AppSettingsHelper : IAppSettingsHelper
    {
        public void OpenAppSettings()
        {
            UIApplication.SharedApplication.OpenUrl(new NSUrl(UIApplication.OpenSettingsUrlString));
        }
    }
}
