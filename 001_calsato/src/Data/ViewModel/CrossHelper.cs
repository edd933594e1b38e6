using calsato.Data.RS;
using calsato.Data.ViewModel.Base;

namespace calsato.Data.ViewModel
{
    /// <summary>
    /// The app's shared parts as the park and passport view models reach them through Current:
    /// the main view model (the navigation), the parks web API and the local database.
    /// </summary>
    public partial class CrossHelper
    {
        public static CrossHelper Current { get; } = new CrossHelper();

        public MainViewModel ViewModelObj => ViewModelLocator.Main;

        public GeneralRS ApiRestClient => App.GeneralRS;

        public MainRepo Database => App.Repo;
    }
}
