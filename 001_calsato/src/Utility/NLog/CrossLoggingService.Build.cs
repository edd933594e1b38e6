using Xamarin.Forms;

namespace calsato.Utility.NLog
{
    public static partial class CrossLoggingService
    {
        /// <summary>
        /// The same service Logger writes through: the one DependencyService holds.
        /// </summary>
        private static ILoggingService BuildLoggingService()
        {
            var service = DependencyService.Get<ILoggingService>();
            service?.ConfigLogging();
            return service;
        }
    }
}
