/*
 * Numbers the build environments and holds the current one, which starts as BETA.
 */
namespace calsato.Utility
{
    public static class Env
    {
        public const int LOCAL = 0;

        public const int DEV = 1;

        public const int BETA = 2;

        public const int PROD = 4;

        public static int CURRENT_ENV = Env.BETA;
    }
}
