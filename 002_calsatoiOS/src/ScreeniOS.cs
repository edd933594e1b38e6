/*
 * Gives the app's version and build number as strings. They are read from the main bundle's
 * CFBundleShortVersionString and CFBundleVersion keys each time a property is read.
 */
using Foundation;
using System;
using calsato.DS;
using calsato.iOS;
using UIKit;
using Xamarin.Forms;

[assembly: Dependency(typeof(ScreeniOS))]
namespace calsato.iOS
{
    public class ScreeniOS : IScreen
    {
        public string Version => NSBundle.MainBundle.InfoDictionary[new NSString("CFBundleShortVersionString")].ToString();
        public string Build => NSBundle.MainBundle.InfoDictionary[new NSString("CFBundleVersion")].ToString();
    }
}
