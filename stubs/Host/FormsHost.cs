// This machine's stand-in for the Forms platform start-up (Forms.Init) that the iOS head runs.
using System;
using System.IO;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using calsato.DS;

namespace calsato.Host
{
    /// <summary>
    /// Does what Xamarin.Forms.Forms.Init does on a device: platform services, idiom, screen
    /// info, system styles and this machine's DependencyService implementations.
    /// </summary>
    public static class FormsHost
    {
        static readonly object Gate = new object();
        static bool initialized;
        static TextWriter output;

        /// <summary>
        /// Where the platform classes print ([device], [analytics], [host] lines).
        /// Console.Out unless the REPL or a test sets it.
        /// </summary>
        public static TextWriter Out
        {
            get { return output ?? Console.Out; }
            set { output = value; }
        }

        public static bool IsInitialized
        {
            get { return initialized; }
        }

        public static void Init()
        {
            lock (Gate)
            {
                if (initialized)
                {
                    return;
                }

                Device.PlatformServices = new HostPlatformServices();
                Device.Info = new HostDeviceInfo();
                Device.SetIdiom(TargetIdiom.Phone);
                Device.SetFlowDirection(FlowDirection.LeftToRight);
                Device.SetFlags(new string[0]);

                // Application's constructor asks for this and dereferences it.
                DependencyService.Register<ISystemResourcesProvider, HostSystemResourcesProvider>();

                DependencyService.Register<IFileService, FileService>();
                DependencyService.Register<ISQLite, SQLiteHost>();
                DependencyService.Register<IBaseUrl, BaseUrl>();
                DependencyService.Register<IScreen, Screen>();
                DependencyService.Register<IAppSupport, AppSupport>();
                DependencyService.Register<IAppSettingsHelper, AppSettingsHelper>();
                DependencyService.Register<INLogHelper, NLogHelper>();
                DependencyService.Register<IFirebaseAnalytics, FirebaseAnalyticsHost>();
                DependencyService.Register<IAppActions, AppActions>();
                DependencyService.Register<IUserAgent, UserAgent>();
                DependencyService.Register<IDownloader, Downloader>();
                DependencyService.RegisterSingleton(TestAccountSignIn.Create());

                // Page.DisplayAlert: printed, and answered as if its first button were tapped.
                MessagingCenter.Subscribe<Page, AlertArguments>(Gate, "Xamarin.SendAlert", (page, alert) =>
                {
                    WriteLine("[alert] " + alert.Title + ": " + alert.Message + " [" + (alert.Accept ?? alert.Cancel) + "]");
                    alert.SetResult(true);
                });

                initialized = true;
            }
        }

        /// <summary>
        /// Prints one line on the host output; platform classes use it.
        /// </summary>
        public static void WriteLine(string line)
        {
            lock (Gate)
            {
                Out.WriteLine(line);
                Out.Flush();
            }
        }
    }

    /// <summary>
    /// A fixed iPhone-8-sized screen.
    /// </summary>
    public class HostDeviceInfo : DeviceInfo
    {
        public HostDeviceInfo()
        {
            CurrentOrientation = DeviceOrientation.Portrait;
        }

        public override Size PixelScreenSize
        {
            get { return new Size(750, 1334); }
        }

        public override Size ScaledScreenSize
        {
            get { return new Size(375, 667); }
        }

        public override double ScalingFactor
        {
            get { return 2; }
        }
    }

    /// <summary>
    /// The system styles (Device.Styles.*) a platform puts under every Application's resources.
    /// </summary>
    public class HostSystemResourcesProvider : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources()
        {
            var dictionary = new ResourceDictionary();
            dictionary[Device.Styles.TitleStyleKey] = LabelStyle(28);
            dictionary[Device.Styles.SubtitleStyleKey] = LabelStyle(22);
            dictionary[Device.Styles.BodyStyleKey] = LabelStyle(17);
            dictionary[Device.Styles.CaptionStyleKey] = LabelStyle(12);
            dictionary[Device.Styles.ListItemTextStyleKey] = LabelStyle(17);
            dictionary[Device.Styles.ListItemDetailTextStyleKey] = LabelStyle(12);
            return dictionary;
        }

        static Style LabelStyle(double size)
        {
            var style = new Style(typeof(Label));
            style.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = size });
            return style;
        }
    }
}
