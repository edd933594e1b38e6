using System;

namespace calsato.Utility.NLog
{
    //simple wrapper to allow clean interface
    public static partial class CrossLoggingService
    {
        //tags
        public static string TAG = "[" + typeof(CrossLoggingService).Name + "]";

        //establish internal Lazy implementation
        private static Lazy<ILoggingService> implementation = new Lazy<ILoggingService>(() => BuildLoggingService(), System.Threading.LazyThreadSafetyMode.PublicationOnly);

        //bool response to query if we support this at all
        public static bool IsSupported => implementation.Value == null ? false : true;

        //declare public usage
        public static ILoggingService Current => implementation.Value;
    }
}
