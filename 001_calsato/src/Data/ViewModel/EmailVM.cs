using System;
using Xamarin.Forms;
using System.Windows.Input;

using calsato.Data.ViewModel.Base;
namespace calsato.Data.ViewModel
{
    public partial class EmailVM : ViewModelBase
    {
        #region Members

        string TAG { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get; }

        private string _emailAddress;
        private bool _allowFoundationEmails;

        private static readonly string UrlAddSubscription;

        private static readonly string[] FoundationTopics;
        private static readonly string[] DepartmentTopics;
        private static readonly string Key;

        #endregion

        #region Properties

        public string EmailAddress { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get { return _emailAddress; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set { _emailAddress = value; } }
        public bool AllowFoundationEmails { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get { return _allowFoundationEmails; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set { _allowFoundationEmails = value; } }

        public ICommand CloseCommand { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get; }
        public ICommand SubmitCommand { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get; }

        #endregion

        #region Constructors

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static EmailVM()
        {
#if TEST
            UrlAddSubscription = App.URL_SEND_EMAIL + "test";
#else
            UrlAddSubscription = App.URL_SEND_EMAIL;
#endif
            FoundationTopics = new[] { "NTHP Podcast", "Wildflowers Video", "ConserveTX", "Bluebonnets Video" };
            DepartmentTopics = new[] { "Visitor Survey", "Get Outside Texas", "Lady Bird Johnson Wildflower Center at The University of Texas at Austin", "First Day Hikes", "MyLANLEBEX Alerts", "LANLEBEX eNews" };

            Key = App.KEY_ADD_SUBSCRIPTION;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public EmailVM() : base()
        {
            CloseCommand = new Command(Close);
            SubmitCommand = new Command(async () => await Submit());
        }
        #endregion

        #region Commands

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Init()
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Refresh()
        {
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private async void Close()
        {
            GoBack();
        }
        #endregion
    }
}
