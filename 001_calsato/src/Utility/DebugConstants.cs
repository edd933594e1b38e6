namespace calsato.Utility
{
    /// <summary>
    /// Switches for logging and test behaviour. The non-readonly fields can also be changed at
    /// runtime.
    /// </summary>
    public static class DebugConstants
    {
        public static bool DEBUG_PRINT = true;
        /// <summary>
        /// LVL_DEBUG_LOW is 4 in Logger.
        /// </summary>
        public static int MAX_DEBUG_LEVEL = Logger.LVL_DEBUG_LOW;

        /** Settings for logging **/
        public static int MAX_NLOG_LEVEL = Logger.LVL_ERROR;

        /** For testing based on user **/
        public static bool TEST_USER_MODE = false;

        public static readonly bool SYNC_TEST = false;

        /** Check that Email credentials end up on device for DES **/
        public static readonly bool CHECK_CREDENTIALS = false;

        public static readonly bool SendAppCenterAnalytics = false;

        /** HMAC Key encoding **/
        public static readonly bool USE_HMAC = false;

        /** Convenience method to control the network by environment **/
        public static bool DISABLE_NETWORK = false;
    }
}
