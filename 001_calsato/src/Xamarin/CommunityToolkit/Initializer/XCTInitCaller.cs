/*
 * Holds an empty instance method, CallInit, inside a sealed internal class.
 */
namespace Xamarin.CommunityToolkit.Initializer
{
    internal sealed class XCTInitCaller
    {
        /// <summary>
        /// NoInlining keeps the runtime from inlining calls to this empty method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void CallInit()
        {
        }
    }
}
