// This machine's stand-in for the iOS head's Forms platform services (IOSPlatformServices).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace calsato.Host
{
    /// <summary>
    /// Device.PlatformServices for a console: the calling thread is the main thread, timers are
    /// thread-pool timers, sizes are fixed.
    /// </summary>
    public class HostPlatformServices : IPlatformServices
    {
        static readonly HttpClient Http = new HttpClient();

        /// <summary>
        /// Uris given to Device.OpenUri, in order.
        /// </summary>
        public static readonly List<Uri> OpenedUris = new List<Uri>();

        /// <summary>
        /// Set once the app asked to quit (Application.Quit).
        /// </summary>
        public static bool QuitRequested { get; set; }

        public bool IsInvokeRequired
        {
            // Always false in this stub, whatever thread asks. On iOS this is true on any thread
            // other than the main thread.
            get { return false; }
        }

        public OSAppTheme RequestedTheme
        {
            // Fixed to Light in this stub, while iOS reports the light or dark appearance the user
            // has chosen.
            get { return OSAppTheme.Light; }
        }

        public string RuntimePlatform
        {
            get { return Device.iOS; }
        }

        public void BeginInvokeOnMainThread(Action action)
        {
            // Runs the action at once on the calling thread, before this method returns. iOS
            // queues it on the main thread to run later.
            action();
        }

        public Ticker CreateTicker()
        {
            return new HostTicker();
        }

        public Assembly[] GetAssemblies()
        {
            return AppDomain.CurrentDomain.GetAssemblies();
        }

        public string GetHash(string input)
        {
            return GetMD5Hash(input);
        }

        public string GetMD5Hash(string input)
        {
            using (var md5 = MD5.Create())
            {
                var bytes = md5.ComputeHash(Encoding.UTF8.GetBytes(input ?? string.Empty));
                var text = new StringBuilder(bytes.Length * 2);
                foreach (var b in bytes)
                {
                    text.Append(b.ToString("x2"));
                }
                return text.ToString();
            }
        }

        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Micro:
                    return 12;
                case NamedSize.Small:
                    return 14;
                case NamedSize.Medium:
                    return 17;
                case NamedSize.Large:
                    return 22;
                case NamedSize.Body:
                    return 17;
                case NamedSize.Caption:
                    return 12;
                case NamedSize.Header:
                    return 17;
                case NamedSize.Subtitle:
                    return 22;
                case NamedSize.Title:
                    return 28;
                default:
                    return 17;
            }
        }

        public Color GetNamedColor(string name)
        {
            // Gives Color.Default for every name, so no named system color resolves here, unlike
            // on iOS.
            return Color.Default;
        }

        public async Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken)
        {
            using (var response = await Http.GetAsync(uri, cancellationToken).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                {
                    return null;
                }
                var copy = new MemoryStream();
                await response.Content.CopyToAsync(copy).ConfigureAwait(false);
                copy.Position = 0;
                return copy;
            }
        }

        public IIsolatedStorageFile GetUserStoreForApplication()
        {
            return new HostIsolatedStorage(Path.Combine(Xamarin.Essentials.FileSystem.AppDataDirectory, "IsolatedStorage"));
        }

        public void OpenUriAction(Uri uri)
        {
            lock (OpenedUris)
            {
                // Only records and prints the Uri; nothing is opened, where iOS would hand it to
                // the system.
                OpenedUris.Add(uri);
            }
            FormsHost.WriteLine("[device] open uri " + uri);
        }

        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            new HostTimer(interval, callback).Start();
        }

        public void QuitApplication()
        {
            QuitRequested = true;
            FormsHost.WriteLine("[device] quit application");
        }

        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint)
        {
            // No native controls here: a text-ish estimate so layout code gets sane numbers.
            var width = 40.0;
            var height = 20.0;
            var label = view as Label;
            if (label != null && label.Text != null)
            {
                width = Math.Max(width, label.Text.Length * 8);
            }
            if (!double.IsInfinity(widthConstraint) && widthConstraint > 0)
            {
                width = Math.Min(width, widthConstraint);
            }
            if (!double.IsInfinity(heightConstraint) && heightConstraint > 0)
            {
                height = Math.Min(height, heightConstraint);
            }
            return new SizeRequest(new Size(width, height));
        }

        /// <summary>
        /// Device.StartTimer: calls back every interval until the callback returns false.
        /// </summary>
        class HostTimer
        {
            // The timers not done yet, kept referenced: a Timer nothing refers to may be collected
            // before it fires.
            static readonly HashSet<HostTimer> Running = new HashSet<HostTimer>();
            readonly TimeSpan interval;
            readonly Func<bool> callback;
            Timer timer;

            public HostTimer(TimeSpan interval, Func<bool> callback)
            {
                this.interval = interval;
                this.callback = callback;
            }

            public void Start()
            {
                lock (Running) Running.Add(this);
                // The callback fires on a thread-pool thread, not on the main run loop as an iOS
                // timer does.
                timer = new Timer(Tick, null, interval, Timeout.InfiniteTimeSpan);
            }

            void Tick(object state)
            {
                bool again;
                var previous = SynchronizationContext.Current;
                SynchronizationContext.SetSynchronizationContext(HostSynchronizationContext.Instance);
                try
                {
                    again = callback();
                }
                catch (Exception e)
                {
                    FormsHost.WriteLine("[host] timer callback failed: " + e.GetType().Name + ": " + e.Message);
                    again = false;
                }
                finally
                {
                    SynchronizationContext.SetSynchronizationContext(previous);
                }

                if (again)
                {
                    timer.Change(interval, Timeout.InfiniteTimeSpan);
                }
                else
                {
                    timer.Dispose();
                    lock (Running) Running.Remove(this);
                }
            }
        }
    }

    /// <summary>
    /// Animation ticker: a 60 Hz thread-pool timer while Forms has animations running.
    /// </summary>
    public class HostTicker : Ticker
    {
        Timer timer;

        protected override void EnableTimer()
        {
            if (timer == null)
            {
                // A fixed 16 ms thread-pool timer drives the animations here; iOS ties its ticks
                // to the display's refresh.
                timer = new Timer(_ => SendSignals(), null, 16, 16);
            }
        }

        protected override void DisableTimer()
        {
            if (timer != null)
            {
                timer.Dispose();
                timer = null;
            }
        }
    }

    /// <summary>
    /// The user store Forms uses for its image cache: plain files under one folder.
    /// </summary>
    public class HostIsolatedStorage : IIsolatedStorageFile
    {
        readonly string root;

        public HostIsolatedStorage(string root)
        {
            this.root = root;
            Directory.CreateDirectory(root);
        }

        string Full(string path)
        {
            return Path.Combine(root, path);
        }

        public Task CreateDirectoryAsync(string path)
        {
            Directory.CreateDirectory(Full(path));
            return Task.CompletedTask;
        }

        public Task<bool> GetDirectoryExistsAsync(string path)
        {
            return Task.FromResult(Directory.Exists(Full(path)));
        }

        public Task<bool> GetFileExistsAsync(string path)
        {
            return Task.FromResult(File.Exists(Full(path)));
        }

        public Task<DateTimeOffset> GetLastWriteTimeAsync(string path)
        {
            return Task.FromResult(new DateTimeOffset(File.GetLastWriteTimeUtc(Full(path))));
        }

        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access)
        {
            return Task.FromResult<Stream>(new FileStream(Full(path), mode, access));
        }

        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share)
        {
            return Task.FromResult<Stream>(new FileStream(Full(path), mode, access, share));
        }
    }

    /// <summary>
    /// Installed on the main thread while the REPL runs. Continuations still run on the thread
    /// pool (nothing is pumped), but an exception escaping an async void handler is printed
    /// instead of ending the process, as a device would show it in its log.
    /// </summary>
    public class HostSynchronizationContext : SynchronizationContext
    {
        public static readonly HostSynchronizationContext Instance = new HostSynchronizationContext();

        public override void Post(SendOrPostCallback d, object state)
        {
            ThreadPool.QueueUserWorkItem(_ => Run(d, state));
        }

        public override void Send(SendOrPostCallback d, object state)
        {
            Run(d, state);
        }

        public override SynchronizationContext CreateCopy()
        {
            return this;
        }

        void Run(SendOrPostCallback d, object state)
        {
            var previous = Current;
            SetSynchronizationContext(this);
            try
            {
                d(state);
            }
            catch (Exception e)
            {
                FormsHost.WriteLine("[host] unhandled exception: " + Describe(e));
            }
            finally
            {
                SetSynchronizationContext(previous);
            }
        }

        public static string Describe(Exception e)
        {
            while (e is TargetInvocationException && e.InnerException != null)
            {
                e = e.InnerException;
            }
            return e.GetType().FullName + ": " + e.Message;
        }
    }
}
