using calsato.Data.ViewModel.Base;

namespace calsato.Views.Menu
{
    /// <summary>
    /// The view model of the terms pages (Disclaimer, EULA); the pages fill their web view
    /// themselves.
    /// </summary>
    public class TermsViewModel : ViewModelBase
    {
    }
}
