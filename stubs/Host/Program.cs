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
            return 0;
        }
    }
}
