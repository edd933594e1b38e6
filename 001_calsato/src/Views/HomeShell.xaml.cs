/*
 * Code-behind for the app shell, turning tab names into route navigations under //root. Names
 * arrive either through the write-only Message property or, once the shell has appeared, as a
 * ParkDetailLink message published by PassportParkDetailVM through MessagingCenter. Both paths end
 * in SetShell, except MapTab, which navigates directly. The shell binds to the shared
 * PassportParkDetailVM instance.
 */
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

		    SetBindingContext();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnAppearing()
        {
            // MessagingCenter delivers here only messages from a PassportParkDetailVM sender with
            // a string payload; other sender or payload types never reach the handler.
            MessagingCenter.Subscribe<PassportParkDetailVM, string>(
                 this,
                 "ParkDetailLink",
                 (s, e) => OnParkDetailLink(s, e));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetBindingContext()
        {
            BindingContext = PassportParkDetailVM.Instance;
        }

        public string Message
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Unlisted values, including TripPlanningTabPage, do nothing, and MapTab leads to
                // the same route as ParkDetailTabPage. GoToAsync is not awaited, so the setter
                // returns before navigation completes.
                switch (value)
                {
                    case "MapTab":
                        GoToAsync("//root/parkdetail");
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
            // Names must match exactly, including case; any other string changes nothing.
            switch (tabItem)
            {
                case "ParkDetailTabPage":
                    // Tab routes under root, in the shell's tab order: dashboard, park detail,
                    // trip planning, more info.
                    GoToAsync("//root/parkdetail");
                    break;
                case "DashboardTabPage":
                    GoToAsync("//root/dashboard");
                    break;
                case "MoreInfoTabPage":
                    GoToAsync("//root/moreinfo");
                    break;
                case "TripPlanningTabPage":
                    GoToAsync("//root/tripplanning");
                    break;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnParkDetailLink(PassportParkDetailVM sender, string msg)
        {
            // A null or empty message leaves navigation unchanged.
            var isEmpty = string.IsNullOrEmpty(msg);
            if (isEmpty)
            {

                return;

            }
            SetShell(msg);
        }
    }
}
