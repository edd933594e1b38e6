using calsato.Data.Common;

namespace calsato.Globals
{
    /// <summary>
    /// Values shared by the calls to the user-data web API (passport visits, saved parks).
    /// </summary>
    public static class GlobalsTx
    {
        public static readonly string HttpParkOperatorHeader = "X-Park-Operator";
        public static readonly string HttpParkOperatorHeaderValue = "calsato";

        /// <summary>
        /// Status text of a result that failed on the client side; it stops a batch upload.
        /// </summary>
        public static readonly string ToastMessageErrorClient = "ERROR_CLIENT";

        /// <summary>
        /// Attempts per item of a batch upload.
        /// </summary>
        public static readonly int MaxAPITasks = 3;
    }

    /// <summary>
    /// Base URLs of the user-data web API; all on the configured API base.
    /// </summary>
    public static class Clients
    {
        public static string calsatoB2CPublicTestApiUrl => Config.BaseUrl;
        public static string calsatoB2CSecureTestApiUrl => Config.BaseUrl;
        public static string calsatoB2CDotnetTestApiUrl => Config.BaseUrl;
    }
}
