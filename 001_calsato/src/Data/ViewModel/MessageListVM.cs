/*
 * Backs the message list. RefreshList loads the stored notifications from NotificationRepo, and
 * the delete and sync commands change the store, then call it again. Sync checks for internet,
 * shows a loading dialog while App.GeneralRS.Messages runs, and on success fetches background
 * images before reloading. Init registers with CachingService and subscribes to new-notification
 * events, which sync, open the arrived notification's details and reload the list. Details open
 * through a "Details" message, not by navigation here. Refresh does nothing, so the list is filled
 * only through RefreshList.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using Xamarin.Forms;
using calsato.Data.Repository;
using calsato.Data.Models;
using calsato.Data.ViewModel.Base;
using calsato.Services;
using calsato.Utility;
using calsato.Views;
using Acr.UserDialogs;
using Rg.Plugins.Popup.Extensions;
using Xamarin.CommunityToolkit.Extensions;

namespace calsato.Data.ViewModel
{
    public class MessageListVM : ViewModelBase
    {
        private string TAG => this.GetTag();

        private INavigation _navigation;
        public INavigation Navigation
        {
            get => _navigation;
            set => SetProperty(ref _navigation, value);
        }

        private ObservableCollection<Notification> _notifications;
        public ObservableCollection<Notification> Notifications
        {
            get => _notifications;
            set => SetProperty(ref _notifications, value);
        }

        private Notification _notification;
        public Notification Notification
        {
            get => _notification;
            set => SetProperty(ref _notification, value);
        }

        // Commands to be bound to
        public ICommand DetailCommand { get; }
        public ICommand SyncCommand { get; }
        public ICommand DeleteCommand { get; private set; }

        public MessageListVM()
        {
            DetailCommand = new Command<Notification>(DetailModal);
            SyncCommand = new Command(SyncMessages);
            DeleteCommand = new Command<Notification>(DeleteNotification);
        }

        #region -------------- Methods -----------------
        public void Init()
        {
            // Each call adds another subscription, so calling Init twice makes OnNotification run
            // twice per event.
            CachingService.Register(this);
            App.MessageHelper.NotificationArrived += OnNotification;
        }

        public void Refresh()
        {

        }

        public void RefreshList()
        {
            // A new collection each time, so the view sees a property change rather than item
            // changes.
            Notifications = new ObservableCollection<Notification>(NotificationRepo.GetNotifications(App.Connection));
        }

        // Remove a notification from the stored list
        public void DeleteNotification(Notification notification)
        {
            if (notification == null) return;
            NotificationRepo.DeleteNotification(App.Connection, notification);

            // Refresh the list
            RefreshList();
        }
        #endregion

        #region ------------- Commands -----------------
        private async void DetailModal(Notification notification)
        {
            Logger.Info(TAG, "{0}", notification.Id);
            // Sends the notification to subscribers of "Details" for this sender type; this class
            // only publishes.
            MessagingCenter.Send(this, "Details", notification);
        }

        private async void SyncMessages()
        {
            var current = Xamarin.Essentials.Connectivity.NetworkAccess;
            // Only full internet access passes; any other state shows an alert and stops.
            if (current != Xamarin.Essentials.NetworkAccess.Internet)
            {
                await Application.Current.MainPage.DisplayAlert(AppResource.No_Internet_Title, AppResource.No_Internet_Message_Messages, AppResource.Ok);
                return;
            }

            // Declare the progress dialog config
            IProgressDialog popup = UserDialogs.Instance.Loading(Constants.SYNC_MESSAGES_TITLE, null, null, true, MaskType.Black);

            // Display the progress dialog
            popup.Show();

            // Sync notifications
            bool result = (await App.GeneralRS.Messages(new System.Threading.CancellationTokenSource())).IsNoError();

            // Hide the dialog
            popup.Hide();

            // IsNoError on the sync result decides success; after a failure the dialog is already
            // hidden and the list is left as it was.
            if (!result)
            {
                Logger.Error(TAG, "Error syncing notifications");

                // Alert the user to the problem
                await Application.Current.MainPage.DisplayAlert(AppResource.Error_Label, AppResource.Error_Message, AppResource.Ok);

                return;
            }

            // Get the background images
            await BackgroundImageService.GetImages();
            // Refresh the list
            RefreshList();
        }
        #endregion

        #region ---------------- Events -------------------
        private async void OnNotification(MessageHelper sender, string info)
        {
            // Events without a notification id are ignored and keep the subscription.
            if (sender.NotificationId == null) return;
            // The notification is read after the sync, so one that reaches the database only
            // during the sync is shown too.
            await App.GeneralRS.Messages(new System.Threading.CancellationTokenSource());
            // Looked up after the sync so a notification stored during it is found; if it is still
            // missing, the handler stays subscribed and tries again on the next event.
            Notification notification = NotificationRepo.GetNotification(App.Connection, sender.NotificationId);
            // Show the notification
            if (notification != null)
            {
                // Unsubscribes after the first notification shown; later ones reach this view
                // model only after Init subscribes again.
                sender.NotificationArrived -= OnNotification;

                // Refresh notifications list
                DetailModal(notification);
                // The reload is posted to the main thread, where the bound collection is replaced;
                // the details message above is sent from the calling thread.
                Device.BeginInvokeOnMainThread(() =>
                {
                    RefreshList();
                });
                
            }
        }
        #endregion
    }
}
