using System;
using Plugin.Messaging;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Plugin.VersionTracking;
using calsato.Data.Common;
using System.Threading;

namespace calsato.Views.Menu
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Support : ContentPage
    {
        public Support()
        {
            InitializeComponent();
        }
        /// <summary>
        /// The labels are filled on every appearance rather than in the constructor, so version,
        /// build and last update stay current after a refresh.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();
            PopulateLabels();
        }
        private void PopulateLabels()
        {
            CurrentVersion = CrossVersionTracking.Current.CurrentVersion;
            CurrentBuild = CrossVersionTracking.Current.CurrentBuild;
            LastUpdate = GlobalInfo.LastUpdate;
        }
        public string CurrentVersion { set { App_Version.Text = value; } }
        public string CurrentBuild { set { App_Build.Text = value; } }
        /// <summary>
        /// The "d" format gives the short date pattern of the current culture, so its layout
        /// differs by locale.
        /// </summary>
        public DateTime LastUpdate { set { Last_Update.Text = value.ToString("d"); } }
        // this is where the event handlers are stored
        // for gesture recognision
        private void Back()
        {
            Navigation.PopAsync();
        }
        /// <summary>
        /// The recipient here must be kept in step with the address shown in the XAML span. When
        /// CanSendEmail is false, the tap does nothing and gives the user no message.
        /// </summary>
        private void SendEmail()
        {
            var email = new EmailMessageBuilder()
                .To("guestservices@parkservice.example")
                .Subject("TX_Parks App Feedback")
                .Build();
            var messageSender = CrossMessaging.Current.EmailMessenger;
            if (messageSender.CanSendEmail)
            {
                messageSender.SendEmail(email);
            }
        }
        private void ViewAppStore()
        {
            Device.OpenUri(new Uri(GlobalInfo.iOSAppStore));
        }
        public void OnBackClicked(object sender, EventArgs e)
        { 
            Back();
        }
        /// <summary>
        /// The refresh button only hands off to Refresh; any feedback to the user comes from there.
        /// </summary>
        public void OnRefreshClicked(object sender, EventArgs e)
        {
            Refresh();
        }
        /// <summary>
        /// Refreshes the cached park data from the web API, then shows the new last-update date; a
        /// refresh that failed says why. Each refresh has its own token source, as the pull cancels
        /// the one it is given after 25 seconds.
        /// </summary>
        private async void Refresh()
        {
            var result = await App.GeneralSync.SyncAll(new CancellationTokenSource());
            if (!result.IsNoError()) result.Message.Toast();
            PopulateLabels();
        }
        private void OnEmailTapped(object sender, EventArgs e)
        {
            SendEmail();
        }
    }
}
