// Stand-in for Acr.UserDialogs (not served here): only the members calsato calls; the loading
// indicator is the shown page's busy state.
using Xamarin.Forms;

namespace Acr.UserDialogs
{
    public enum MaskType
    {
        Black,
        Gradient,
        Clear,
        None
    }

    public class UserDialogs
    {
        public static UserDialogs Instance { get; } = new UserDialogs();

        /// <summary>
        /// The page the user sees: the top modal page, else the main page, down through its
        /// current tab and navigation page.
        /// </summary>
        static Page ShownPage
        {
            get
            {
                var main = Application.Current?.MainPage;
                var modals = main?.Navigation.ModalStack;
                var page = modals != null && modals.Count > 0 ? modals[modals.Count - 1] : main;
                while (page is IPageContainer<Page> container && container.CurrentPage != null && container.CurrentPage != page)
                {
                    page = container.CurrentPage;
                }
                return page;
            }
        }

        public void ShowLoading(string title = null, MaskType? maskType = null)
        {
            var page = ShownPage;
            if (page != null) page.IsBusy = true;
        }

        public void HideLoading()
        {
            var page = ShownPage;
            if (page != null) page.IsBusy = false;
        }
    }
}
