// This machine's stand-in for the iOS head's Main and AppDelegate: starts the shared app.
using System;
using Xamarin.Forms;

namespace calsato.Host
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            FormsHost.Init();
            // The parks web API stand-in, in-process on this machine; the app's API setting points at it.
            // CALSATO_SERVER_URL gives its address; when it is unset, the address the app already
            // holds (API_BASE_URL, where its downloads are) if that port is free, else any free port.
            // CALSATO_SERVER_DATA gives a seed file of its data, and CALSATO_SERVER=off leaves it
            // stopped (the app keeps the address it had).
            calsato.Server.ParksServer server = null;
            if (!string.Equals(Environment.GetEnvironmentVariable("CALSATO_SERVER"), "off", StringComparison.OrdinalIgnoreCase))
            {
                var data = Environment.GetEnvironmentVariable("CALSATO_SERVER_DATA");
                var seed = string.IsNullOrEmpty(data) ? null : calsato.Server.ParksData.FromFile(data);
                var url = Environment.GetEnvironmentVariable("CALSATO_SERVER_URL");
                if (url == null)
                {
                    try
                    {
                        server = calsato.Server.ParksServer.Start(Xamarin.Essentials.Preferences.Get(calsato.Data.Common.Config.API_BASE_URL, null), seed);
                    }
                    catch (Exception)
                    {
                        // not a 127.0.0.1 address, or its port is taken
                    }
                }
                server = server ?? calsato.Server.ParksServer.Start(url ?? "http://127.0.0.1:0", seed);
                Xamarin.Essentials.Preferences.Set(calsato.Data.Common.Config.API_BASE_URL, server.BaseUrl);
            }
            Application app;
            try
            {
                app = new calsato.App();
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("[host] the app could not be created: " + e);
                return 1;
            }
            if (Application.Current != app)
            {
                Application.Current = app;
            }
            var redirected = Console.IsInputRedirected;
            Repl.Run(app, Console.In, Console.Out, redirected, !redirected);
            server?.Stop();
            return 0;
        }
    }
}
