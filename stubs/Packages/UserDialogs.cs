// Stand-in for Acr.UserDialogs (not served here): only the members calsato calls, shown through the
// current page's DisplayAlert.
using System;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Acr.UserDialogs
{
    public class UserDialogs
    {
        public static UserDialogs Instance { get; } = new UserDialogs();

        /// <summary>
        /// The page the user sees: the top modal page, else the main page.
        /// </summary>
        static Page CurrentPage
        {
            get
            {
                var main = Application.Current?.MainPage;
                var modals = main?.Navigation.ModalStack;
                return modals != null && modals.Count > 0 ? modals[modals.Count - 1] : main;
            }
        }

        public IDisposable Alert(string message, string title = null, string okText = null)
        {
            CurrentPage?.DisplayAlert(title, message, okText ?? "OK");
            return new Closed();
        }

        public Task<bool> ConfirmAsync(string message, string title = null, string okText = null, string cancelText = null, CancellationToken? cancelToken = null)
        {
            return CurrentPage.DisplayAlert(title, message, okText ?? "OK", cancelText ?? "Cancel");
        }

        /// <summary>
        /// An alert cannot be taken back once shown.
        /// </summary>
        class Closed : IDisposable
        {
            public void Dispose()
            {
            }
        }
    }
}
