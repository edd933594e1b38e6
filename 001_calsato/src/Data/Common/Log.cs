using System.Runtime.CompilerServices;
using calsato.Utility;
using Xamarin.Forms;

namespace calsato.Data.Common
{
    /// <summary>
    /// Short logging calls of the data layer, written through calsato.Utility.Logger.
    /// </summary>
    public static class Log
    {
        public static void Out(string message, [CallerMemberName] string caller = null)
        {
            Logger.Debug(caller, "{0}", message);
        }

        /// <summary>
        /// Shows a short message to the user over the current page.
        /// </summary>
        public static void Toast(this string message)
        {
            Application.Current?.MainPage?.DisplayAlert(null, message, AppResource.Ok);
        }
    }

    /// <summary>
    /// Log tags named after the calling file.
    /// </summary>
    public static class LogTag
    {
        public static string GetSource([CallerFilePath] string file = null)
        {
            return System.IO.Path.GetFileNameWithoutExtension(file);
        }

        public static string GetSourceForEvents([CallerFilePath] string file = null)
        {
            return GetSource(file) + ".Events";
        }
    }
}
