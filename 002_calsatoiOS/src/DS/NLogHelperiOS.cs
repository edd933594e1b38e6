/*
 * The iOS INLogHelper for DependencyService, with an empty constructor. Both properties return
 * string.Empty on every read.
 */
using NLog;
using calsato.DS;
using calsato.iOS.DS;
using Xamarin.Essentials;
using Xamarin.Forms;

[assembly: Dependency(typeof(NLogHelperiOS))]
namespace calsato.iOS.DS
{
    public class NLogHelperiOS : INLogHelper
    {
        private string TAG => this.GetType().FullName;

        public NLogHelperiOS()
        {
        }

        public string ConfigFilePath => string.Empty;
        public string LogData => string.Empty;
    }
}
