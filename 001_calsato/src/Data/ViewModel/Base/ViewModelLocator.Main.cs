namespace calsato.Data.ViewModel.Base
{
    public static partial class ViewModelLocator
    {
        /// <summary>
        /// The app's main view model: the navigation between the park pages (App.Locator.Main,
        /// CrossHelper.Current.ViewModelObj are this one).
        /// </summary>
        public static MainViewModel Main { get; } = new MainViewModel();
    }
}
