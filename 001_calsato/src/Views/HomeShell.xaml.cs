using System;
using System.Runtime.CompilerServices;
using calsato.Data.ViewModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace calsato.Views
{
    public partial class HomeShell : Shell
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HomeShell()
        {
            InitializeComponent();

		    // The binding context is set here, once, at construction.
		    SetupMessaging();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnAppearing()
        {
            // Subscribes on each appearance with no matching Unsubscribe shown, so repeated
            // appearances can stack handlers for "ParkDetailLink".
            MessagingCenter.Subscribe<PassportParkDetailVM, string>(
                 this,
                 "ParkDetailLink",
                 (s, e) => OnParkDetailLink(s, e));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetupMessaging()
        {
            BindingContext = PassportParkDetailVM.Instance;
        }

        public string Message
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Only these four values do anything; other strings are ignored.
                switch (value)
                {
                    case "MapTab":
                        Naked.Navigation.ReplaceAsync("root|tabs/tablist");
                        break;
                    case "ParkDetailTabPage":
                        SetShell("ParkDetailTabPage");
                        break;
                    case "DashboardTabPage":
                        SetShell("DashboardTabPage");
                        break;
                    case "MoreInfoTabPage":
                        SetShell("MoreInfoTabPage");
                        break;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetShell(string tabItem)
        {
            switch (tabItem)
            {
                case "ParkDetailTabPage":
                    // Tab indexes: dashboard 0, park detail 1, trip planning 2, more info 3. They
                    // must follow the tab order in the shell.
                    Naked.Navigation.ReplaceAsync("root?tabIndex=1");
                    break;
                case "DashboardTabPage":
                    Naked.Navigation.ReplaceAsync("root?tabIndex=0");
                    break;
                case "MoreInfoTabPage":
                    Naked.Navigation.ReplaceAsync("root?tabIndex=3");
                    break;
                case "TripPlanningTabPage":
                    Naked.Navigation.ReplaceAsync("root?tabIndex=2");
                    break;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnParkDetailLink(PassportParkDetailVM sender, string msg)
        {
            // Despite its name, this holds whether the message is empty; a null or empty message
            // leaves navigation unchanged.
            var title = string.IsNullOrEmpty(msg);
            if (title)
            {

                return;

            }
            SetShell(msg);
        }
    }
}
