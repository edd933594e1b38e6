using calsato.Data.ViewModel.Base;
using Xamarin.Essentials;

namespace calsato.Data.ViewModel
{
    /// <summary>
    /// What the About page shows: the app's version and build and the sign-in state it was opened
    /// with.
    /// </summary>
    public class AboutPageVM : ViewModelBase
    {
        public AboutPageVM(bool isLoggedIn)
        {
            IsLoggedIn = isLoggedIn;
        }

        public bool IsLoggedIn { get; }

        public string Version => AppInfo.VersionString;

        public string Build => AppInfo.BuildString;
    }
}
