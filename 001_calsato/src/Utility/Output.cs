using System;
using calsato.Utility.NLog;
using Xamarin.Forms;

namespace calsato.Utility
{
    /// <summary>
    /// The local log output: errors and information on the console, the rest on debug output.
    /// Free text without arguments is written as it is.
    /// </summary>
    public static class Output
    {
        public static void Error(string tag, string format, params object[] args)
        {
            Console.Error.WriteLine(Line("E", tag, format, args));
        }

        public static void Info(string tag, string format, params object[] args)
        {
            Console.WriteLine(Line("I", tag, format, args));
        }

        public static void Debug(string tag, string format, params object[] args)
        {
            System.Diagnostics.Debug.WriteLine(Line("D", tag, format, args));
        }

        /// <summary>
        /// Hands the collected log to the logging service to send.
        /// </summary>
        public static void EmailLog()
        {
            DependencyService.Get<ILoggingService>()?.EmailLog();
        }

        private static string Line(string level, string tag, string format, object[] args)
        {
            return level + "/" + tag + ": " + (args == null || args.Length == 0 ? format : string.Format(format, args));
        }
    }
}
