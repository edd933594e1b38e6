/*
 * Shows the saved parks and handles each park's actions: detail, reservation, directions, removal
 * and opening the page to add more. InitSetup rebuilds Parks from the saved repository. It runs
 * from the constructor, from Refresh (which the selection page calls after saving) and after each
 * removal. The Park property holds the park that the last reserve or remove command was given.
 * RemovePark runs when the remove popup sends back a result and reads that property. Removal goes
 * through the web API for a logged-in user and is local-only otherwise.
 */
using NLog;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using calsato.Data.Models;
using calsato.Data.Repository;
using Xamarin.Forms;
using calsato.Data.ViewModel.Base;
using calsato.Views.Pages;
using Acr.UserDialogs;
using calsato.Data.ViewModel.Misc;
using Flurl.Http;
using Xamarin.Essentials;
using Rg.Plugins.Popup.Extensions;
using calsato.Utility;
using calsato.Views.Misc;
using calsato.Views;

namespace calsato.Data.ViewModel
{
    public class SavedHomeVM : ViewModelBase
    {
        private string TAG => GetType().Name;

        IEnumerable<Parks> _parksDb;

        SavedRepo saved = new SavedRepo();

        ObservableCollection<Parks> _parks;
        public ObservableCollection<Parks> Parks
        {
            get { return _parks; }
            set { SetProperty(ref _parks, value); }
        }

        Parks _park;
        public Parks Park
        {
            get { return _park; }
            set { SetProperty(ref _park, value); }
        }

        bool _isEmpty;
        /// <summary>
        /// True when the last load found no saved parks.
        /// </summary>
        public bool IsEmpty
        {
            get { return _isEmpty; }
            set { SetProperty(ref _isEmpty, value); }
        }

        public ICommand DetailCommand {get; }
        public ICommand SelectParksCommand { get; }
        public ICommand ReserveCommand { get; }
        public ICommand DirectionsCommand { get; }
        public ICommand RemoveParkCommand { get; }

        public void Init()
        {

        }

        public void Refresh()
        {
            // The task is discarded, so callers return before the list is rebuilt.
            _ = InitSetup();
        }

        /// <summary>
        /// Shows the saved parks as the saved table holds them; signed in, the table is synced with
        /// the web API first.
        /// </summary>
        async Task InitSetup()
        {
            await App.SavedRS.SyncSavedList(App.UserContext);
            // The whole collection is replaced rather than edited, so the property change
            // notification rebinds the list.
            Parks = new ObservableCollection<Parks>(saved.GetSavedParks());
            IsEmpty = Parks.Count == 0;
        }

        /// <summary>
        /// Local-only removal, keyed by park name, so every saved row with the same name is
        /// deleted and the list is shown again from the table; the snackbar shows whatever the
        /// delete call does.
        /// </summary>
        async void RemoveParkFromSaved(object obj)
        {
            var park = obj as Parks;
            await saved.DeleteSavedByAsync(park.Name);
            await InitSetup();
            UserDialogs.Instance.Toast(string.Concat("'", park.Name, "' removed from saved parks"));
        }

        async void RemovePark()
        {
            if (App.IsLoggedIn)
            {
                var user = App.UserContext;

                // The loading handle is only created on iOS; elsewhere there is none to hide.
                var loading = (Device.RuntimePlatform == Device.iOS) ?
                    UserDialogs.Instance.Loading() : null;

                // The saved row is looked up by the name of the park last given to the remove
                // command. The list is only reloaded when the web API reports success; otherwise
                // the toast shows its message and the list stays as it was.
                var result = await App.SavedRS.DeleteSavedAsync(saved.GetSavedBy(Park.Name), user);
                UserDialogs.Instance.Toast(result.Message);
                loading?.Hide();

                if (result.Success)
                    await InitSetup();
            }
            else
                RemoveParkFromSaved(Park);
        }

        public SavedHomeVM()
        {
            SelectParksCommand = new Command(OnSelectPark);
            ReserveCommand = new Command(OnReserve);
            RemoveParkCommand = new Command(OnRemovePark);
            DirectionsCommand = new Command(OnMap);
            DetailCommand = new Command(OnDetail);
            Parks = new ObservableCollection<Parks>();
            _ = InitSetup();
        }

        async void OnSelectPark(object obj)
        {
            await App.CurrentPage.Navigation.PushAsync(new SaveSelectPage());
        }

        async void OnReserve(object obj)
        {
            // Park is set before the connectivity check, so it stays set even when the method
            // returns early while offline.
            Park = (Parks)obj;
            if (!(await RestUtil.GetConnectivityStatus()).IsConnected)
                return;

            // A user who is neither logged in nor browsing as a visitor gets the account popup,
            // and the reservation stops there.
            if (!App.IsLoggedIn && !Settings.AsVisitor)
            {
                var popup = new CreateAccountPopup();
                await App.CurrentPage.Navigation.PushPopupAsync(popup);
                return;
            }

            if (Device.RuntimePlatform == Device.iOS)
            {
                var config = new ProgressDialogConfig 
                { 
                    Title = "Redirecting...",
                };
                UserDialogs.Instance.Progress(config);
            }

            UserDialogs.Instance.ShowLoading("Redirecting...");

            var user = App.UserContext;
            // The loading indicator stays up for one second before the web API call.
            await Task.Delay(1000);
            // Park is the park the command was given; its permit is the reservation address the
            // web API has for it.
            var result = await App.GeneralRS.AdapterPark(Park.Tag, new CancellationTokenSource());

            // The data must be a Parks object; any other result, or a failure, gives the generic
            // error toast.
            if (!result.Success || !(result.Data is Parks))
            {
                UserDialogs.Instance.HideLoading();
                UserDialogs.Instance.Toast(AppResource.Error_Message);
                return;
            }

            UserDialogs.Instance.HideLoading();
            var selectedPermitId = ((Parks)result.Data).ReserveUrl;

            // An empty or null reservation address leads to the no-permit alert instead of the
            // popup.
            if (!string.IsNullOrEmpty(selectedPermitId))
            {
                // The first callback opens the reservation page for Park with that address. The
                // second closes this popup and opens the profile popup.
                var popup = new AlrizoConfirmPopup(App.CurrentPage.Navigation, () =>
                {
                    var reservation = new ReservationVM(Park, selectedPermitId);
                    App.CurrentPage.Navigation.PushAsync(new ReservationPage(reservation));
                }, () =>
                {
                    App.CurrentPage.Navigation.PopPopupAsync();
                    App.CurrentPage.Navigation.PushPopupAsync(new AlrizoProfilePopup());
                });
                await App.CurrentPage.Navigation.PushPopupAsync(popup);
            }
            else
            {
                UserDialogs.Instance.HideLoading();
                UserDialogs.Instance.Alert($"No permit for {Park.Name}", "Sorry");
            }
        }

        async void OnRemovePark(object obj)
        {
            Park = (Parks)obj;
            var popup = new RemoveSavedPopup();
            popup.ParkName = Park.Name;
            // A new popup is created on each call, so the handler is attached to that instance
            // only.
            popup.SendBackResult += RemoveSavedPopup_SendBackResult;
            await App.CurrentPage.Navigation.PushPopupAsync(popup);
        }

        private async void OnMap(object obj)
        {
            // The command parameter's string form is opened as the address, so the binding must
            // supply something whose ToString is a launchable URI.
            await Launcher.OpenAsync(obj.ToString());
        }

        async void OnDetail(object obj)
        {
            if (!(await RestUtil.GetConnectivityStatus()).IsConnected)
                return;

            var park = (Parks)obj;
            UserDialogs.Instance.ShowLoading();

            // The detail view model is built synchronously while the loading indicator is shown.
            // Its ValidPark flag decides whether the page opens.
            var detail = new ParkDetailViewModel(park);

            UserDialogs.Instance.HideLoading();

            if (!detail.ValidPark)
            {
                UserDialogs.Instance.Toast(detail.ValidParkMsg);
                return;
            }
            // The permit Id comes from the selected permit when there is one, and is null
            // otherwise.
            detail.SelectedPermitId = detail.SelectedPermit?.permitId;

            await App.CurrentPage.Navigation.PushAsync(new ParkDetail(detail));
        }

        void RemoveSavedPopup_SendBackResult(RemoveSavedPopup sender, string msg)
        {
            RemovePark();
        }
    }
}
