/*
 * CallInit does no work. NoInlining keeps the runtime from folding a call to it into its caller.
 */
using System.Runtime.CompilerServices;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;

namespace Xamarin.CommunityToolkit.Initializer
{
    internal sealed class XCTInitCaller
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CallInit()
        {
        }
    }
}
