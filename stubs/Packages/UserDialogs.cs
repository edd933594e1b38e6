// Stand-in for Acr.UserDialogs (not served here): only the members calsato calls, shown over the
// page the user sees. Alerts and toasts go through the page's DisplayAlert; a loading or progress
// dialog marks the page busy (a platform shows its spinner) and prints its title.
using System;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Acr.UserDialogs
{
    public enum MaskType
    {
        Black,
        Clear,
        Gradient,
        None
    }

    public class ProgressDialogConfig
    {
        public string Title { get; set; }
        public string CancelText { get; set; } = "Cancel";
        public bool IsDeterministic { get; set; }
        public MaskType MaskType { get; set; } = MaskType.Black;
        public Action OnCancel { get; set; }
        public bool AutoShow { get; set; } = true;
    }

    public interface IProgressDialog : IDisposable
    {
        string Title { get; set; }
        int PercentComplete { get; set; }
        bool IsShowing { get; }
        void Show();
        void Hide();
    }

    public class UserDialogs
    {
        public static UserDialogs Instance { get; } = new UserDialogs();

        /// <summary>
        /// The dialog shown by ShowLoading, taken down by HideLoading.
        /// </summary>
        IProgressDialog loading;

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

        /// <summary>
        /// The innermost page on view: the current page of a tabbed or navigation page, the detail
        /// of a flyout page.
        /// </summary>
        static Page ShownPage
        {
            get
            {
                var page = CurrentPage;
                while (true)
                {
                    var inner = (page as IPageContainer<Page>)?.CurrentPage ?? (page as FlyoutPage)?.Detail;
                    if (inner == null || inner == page) return page;
                    page = inner;
                }
            }
        }

        public IDisposable Alert(string message, string title = null, string okText = null)
        {
            CurrentPage?.DisplayAlert(title, message, okText ?? "OK");
            return new Closed();
        }

        public Task AlertAsync(string message, string title = null, string okText = null, CancellationToken? cancelToken = null)
        {
            return CurrentPage?.DisplayAlert(title, message, okText ?? "OK") ?? Task.CompletedTask;
        }

        public Task<bool> ConfirmAsync(string message, string title = null, string okText = null, string cancelText = null, CancellationToken? cancelToken = null)
        {
            return CurrentPage.DisplayAlert(title, message, okText ?? "OK", cancelText ?? "Cancel");
        }

        public IDisposable Toast(string title, TimeSpan? dismissTimer = null)
        {
            return Alert(title);
        }

        public void ShowLoading(string title = null, MaskType? maskType = null)
        {
            HideLoading();
            loading = Loading(title, null, null, true, maskType);
        }

        public void HideLoading()
        {
            Interlocked.Exchange(ref loading, null)?.Hide();
        }

        public IProgressDialog Loading(string title = null, Action onCancel = null, string cancelText = null, bool show = true, MaskType? maskType = null)
        {
            return Progress(new ProgressDialogConfig { Title = title, OnCancel = onCancel, CancelText = cancelText ?? "Cancel", MaskType = maskType ?? MaskType.Black, AutoShow = show });
        }

        public IProgressDialog Progress(string title = null, Action onCancel = null, string cancelText = null, bool show = true, MaskType? maskType = null)
        {
            return Loading(title, onCancel, cancelText, show, maskType);
        }

        public IProgressDialog Progress(ProgressDialogConfig config)
        {
            var dialog = new ProgressDialog(config);
            if (config.AutoShow)
            {
                dialog.Show();
            }
            return dialog;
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

        /// <summary>
        /// Busy over the page that was shown when it opened, until hidden or disposed.
        /// </summary>
        class ProgressDialog : IProgressDialog
        {
            readonly ProgressDialogConfig config;
            Page page;

            public ProgressDialog(ProgressDialogConfig config)
            {
                this.config = config;
                Title = config.Title;
            }

            public string Title { get; set; }
            public int PercentComplete { get; set; }
            public bool IsShowing => page != null;

            public void Show()
            {
                if (IsShowing)
                {
                    return;
                }
                page = ShownPage;
                if (page != null)
                {
                    page.IsBusy = true;
                }
                Console.WriteLine("[dialogs] " + (Title ?? "Loading...").Trim());
            }

            public void Hide()
            {
                var shown = Interlocked.Exchange(ref page, null);
                if (shown != null)
                {
                    shown.IsBusy = false;
                }
            }

            public void Dispose()
            {
                Hide();
            }
        }
    }
}
