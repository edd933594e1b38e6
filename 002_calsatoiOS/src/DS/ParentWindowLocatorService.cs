using calsato.DS;
using calsato.iOS.DS;
using Xamarin.Forms;

[assembly: Dependency(typeof(ParentWindowLocatorService))]
namespace calsato.iOS.DS
{
    /// <summary>
    /// Gives MSAL the view controller to present the interactive B2C sign-in over.
    /// </summary>
    public class ParentWindowLocatorService : IParentWindowLocatorService
    {
        /// <summary>
        /// The topmost shown UIViewController (Xamarin.Essentials Platform).
        /// </summary>
        public object GetCurrentParentWindow()
        {
            return Xamarin.Essentials.Platform.GetCurrentUIViewController();
        }
    }
}
