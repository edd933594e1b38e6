// Stand-in for Acr.UserDialogs (not served here): only the members calsato calls. Alerts and
// confirmations go through the shown page's DisplayAlert; a progress or loading dialog marks the
// shown page busy (Page.IsBusy) while it shows.
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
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

    public interface IProgressDialog : IDisposable
    {
        string Title { get; set; }
        bool IsShowing { get; }
        void Show();
        void Hide();
    }

    public interface IUserDialogs
    {
        IProgressDialog Progress(string title = null, Action onCancel = null, string cancelText = null, bool show = true, MaskType? maskType = null);
        IProgressDialog Loading(string title = null, Action onCancel = null, string cancelText = null, bool show = true, MaskType? maskType = null);

        IDisposable Alert(string message, string title = null, string okText = null);

        Task<bool> ConfirmAsync(string message, string title = null, string okText = null, string cancelText = null, CancellationToken? cancelToken = null);
    }

    public static class UserDialogs
    {
        public static IUserDialogs Instance { get; set; } = new PageUserDialogs();
    }

    class PageUserDialogs : IUserDialogs
    {
        public IProgressDialog Progress(string title = null, Action onCancel = null, string cancelText = null, bool show = true, MaskType? maskType = null)
        {
            var dialog = new BusyDialog { Title = title };
            if (show) dialog.Show();
            return dialog;
        }

        public IProgressDialog Loading(string title = null, Action onCancel = null, string cancelText = null, bool show = true, MaskType? maskType = null)
        {
            return Progress(title, onCancel, cancelText, show, maskType);
        }

        public IDisposable Alert(string message, string title = null, string okText = null)
        {
            BusyDialog.Shown()?.DisplayAlert(title, message, okText ?? "OK");
            return new BusyDialog();
        }

        public Task<bool> ConfirmAsync(string message, string title = null, string okText = null, string cancelText = null, CancellationToken? cancelToken = null)
        {
            return BusyDialog.Shown().DisplayAlert(title, message, okText ?? "OK", cancelText ?? "Cancel");
        }
    }

    /// <summary>
    /// Busy marks the page shown when it opens (the top modal page, else the main page, down
    /// through its current tab, navigation page or flyout detail).
    /// </summary>
    class BusyDialog : IProgressDialog
    {
        Page page;

        public string Title { get; set; }
        public bool IsShowing { get; private set; }

        public void Show()
        {
            if (IsShowing) return;
            page = Shown();
            if (page != null) page.IsBusy = true;
            IsShowing = true;
        }

        public void Hide()
        {
            if (page != null) page.IsBusy = false;
            IsShowing = false;
        }

        public void Dispose() => Hide();

        internal static Page Shown()
        {
            var page = Application.Current?.MainPage;
            if (page == null) return null;
            page = page.Navigation.ModalStack.LastOrDefault() ?? page;
            while (true)
            {
                if (page is FlyoutPage flyout) page = flyout.Detail;
                else if (page is IPageContainer<Page> container && container.CurrentPage != null && container.CurrentPage != page) page = container.CurrentPage;
                else return page;
            }
        }
    }
}
