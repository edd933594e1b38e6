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
            // CALSATO_SERVER_URL gives its address (any free port when unset), CALSATO_SERVER_DATA a
            // seed file of its data, and CALSATO_SERVER=off leaves it stopped (the app keeps the
            // address it had).
            calsato.Server.ParksServer server = null;
            if (!string.Equals(Environment.GetEnvironmentVariable("CALSATO_SERVER"), "off", StringComparison.OrdinalIgnoreCase))
            {
                var data = Environment.GetEnvironmentVariable("CALSATO_SERVER_DATA");
                server = calsato.Server.ParksServer.Start(Environment.GetEnvironmentVariable("CALSATO_SERVER_URL") ?? "http://127.0.0.1:0",
                    string.IsNullOrEmpty(data) ? null : calsato.Server.ParksData.FromFile(data));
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
