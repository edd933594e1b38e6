using calsato.Utility.NLog;

namespace calsato.iOS
{
    /// <summary>
    /// this.Log() in the iOS head: the shared library's NLog logging service.
    /// </summary>
    public static class LogExtensions
    {
        /// <summary>
        /// The same ILoggingService that calsato.Utility.Logger writes through, for any caller.
        /// </summary>
        public static ILoggingService Log(this object source) => CrossLoggingService.Current;
    }
}
