using NLog;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using calsato.Data.DataStore;
using calsato.Data.Models;
using calsato.Data.Services;
using calsato.Services.NavigationService;
using Xamarin.Forms;
using calsato.Data.ViewModel.Base;
using calsato.Resources;
using calsato.Views.Pages;
using Acr.UserDialogs;
using Plugin.MtAdmob;
using calsato.Data.ViewModel.Misc;
using Flurl.Http;
using Xamarin.Essentials;
using calsato.Data.Models.Display;
using Rg.Plugins.Popup.Extensions;
using calsato.Utils;
using calsato.Views.Misc;

namespace calsato.Data.ViewModel
{
    /// <summary>
    /// View model for the saved-parks list; its commands act on the park passed as the command
    /// parameter, and removal acts on Park, set just before the confirm popup.
    /// </summary>
    public class SavedHomeVM : ViewModelBase
    {
        private string TAG => GetType().Name;

        IEnumerable<Parks> _parksDb;

        ObservableCollection<Parks> _parks;
        public ObservableCollection<Parks> Parks
        {
            get { return _parks; }
            set { ChangeAndNotify(ref _parks, value); }
        }

        Parks _park;
        public Parks Park
        {
            get { return _park; }
            set { ChangeAndNotify(ref _park, value); }
        }

        bool _isEmpty;
        public bool IsEmpty
        {
            get { return _isEmpty; }
            set { ChangeAndNotify(ref _isEmpty, value); }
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

        }

        /// <summary>
        /// Local-only removal, keyed by park name, so every saved row with the same name is
        /// deleted; the snackbar shows whatever the delete call does.
        /// </summary>
        async void RemoveParkFromSaved(object obj)
        {
            var park = obj as Parks;
            await saved.DeleteSavedByAsync(park.name);
            DialogHelper?.ShowSnackbarMessage(string.Concat("'", park.name, "' removed from saved parks"));
        }

        /// <summary>
        /// Signed-in users remove through the server and then resync the saved list; guests only
        /// remove from local storage.
        /// </summary>
        async void RemovePark()
        {
            if (Settings.LoggedIn)
            {
                var user = await GetUserContext();

                // The loading handle is only created on iOS; elsewhere HideLoading gets null.
                var invoke = (Device.RuntimePlatform == Device.iOS) ?
                    DialogHelper?.ShowLoading() : null;

                var r = await Proxy.RemoveParkByUser(user, Park);
                // The server's message is shown whether or not the removal succeeded; the list is
                // resynced only on a valid result.
                ToastHelper.LongMessage(r.Message);
                DialogHelper?.HideLoading(invoke);

                if (r.IsValid)
                    SyncSavedList();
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
            // Discarded task: the constructor cannot await, so setup runs in the background and
            // its exceptions are not observed here.
            _ = InitSetup();
        }

        async void OnSelectPark(object obj)
        {
            await CurrentPage.Navigation.PushAsync(new SaveSelectPage());
        }

        async void OnReserve()
        {
            // Reservations need the network; with no connection nothing is shown from here.
            if (!await connect.IsConnected())
                return;

            // Neither signed in nor continuing as a visitor: offer account creation instead of a
            // permit lookup.
            if (!Settings.LoggedIn && !Settings.AsVisitor)
            {
                var popup = new CreateAccountPopup();
                await CurrentPage.Navigation.PushPopupAsync(popup);
                return;
            }

            if (Device.RuntimePlatform == Device.iOS)
            {
                var config = new ProgressDialogConfig 
                { 
                    Title = "Redirecting...",
                };
                DialogHelper?.ShowLoading(config);
            }

            // Runs on every platform, so on iOS a second loading dialog follows the titled one
            // above.
            DialogHelper?.ShowLoading("Redirecting...");

            var user = await GetUserContext();
            await Task.Delay(1000);
            // Park is whatever the last remove or detail action set it to, so it can be null if
            // neither has run.
            var r = await Proxy.GetPermitByParkId(user, Park.parkId);

            // Both an invalid result and a null value end with a hidden loader and a generic
            // process-failure message.
            if (!r.IsValid || r.Value == null)
            {
                DialogHelper?.HideLoading();
                DialogHelper?.ShowSnackbarMessage(StringResource.ExceptionProcess);
                return;
            }

            DialogHelper?.HideLoading();
            var selectedPermitId = r.Value;

            // An empty permit id means the park has no permit to reserve, which gets its own
            // alert.
            if (!string.IsNullOrEmpty(selectedPermitId))
            {
                // First callback opens the reservation page for this park and permit; the second
                // closes this popup and opens the profile popup.
                var popup = new AlrizoConfirmPopup(CurrentPage.Navigation, () =>
                {
                    var reservation = new ReservationVM(Park, selectedPermitId);
                    CurrentPage.Navigation.PushAsync(new ReservationPage(reservation));
                }, () =>
                {
                    CurrentPage.Navigation.PopPopupAsync();
                    CurrentPage.Navigation.PushPopupAsync(new AlrizoProfilePopup());
                });
                await CurrentPage.Navigation.PushPopupAsync(popup);
            }
            else
            {
                DialogHelper?.HideLoading();
                DialogHelper?.AlertMessage($"No permit for {Park.name}", "Sorry");
            }
        }

        /// <summary>
        /// Park is set first because the popup result handler reads Park, not the command argument.
        /// </summary>
        async void OnRemovePark(object obj)
        {
            Park = (Parks)obj;
            var popup = new RemoveSavedPopup();
            // A handler is attached to each new popup instance, so one confirmation triggers one
            // removal.
            popup.SendBackResult += RemoveSavedPopup_SendBackResult;
            await CurrentPage.Navigation.PushPopupAsync(popup);
        }

        private async void OnMap(object obj)
        {
            // The command parameter is expected to be a URI string for Launcher; a null parameter
            // throws here.
            await Launcher.OpenAsync(obj.ToString());
        }

        async void OnDetail(object obj)
        {
            if (!await connect.IsConnected())
                return;

            var park = (Parks)obj;
            DialogHelper?.ShowLoading();

            // The loader is hidden right after construction, so it only covers synchronous work
            // done in the constructor.
            var detail = new ParkDetailViewModel(park);

            DialogHelper?.HideLoading();

            if (!detail.ValidPark)
            {
                ToastHelper.ShortMessage(detail.ValidParkMsg);
                return;
            }
            // Carries the detail model's chosen permit id forward, null when no permit is
            // selected.
            detail.SelectedPermitId = detail.SelectedPermit?.permitId;

            await CurrentPage.Navigation.PushAsync(new ParkDetailPage(detail));
        }

        /// <summary>
        /// The popup's message string is ignored; any result starts removal of Park.
        /// </summary>
        void RemoveSavedPopup_SendBackResult(RemoveSavedPopup sender, string msg)
        {
            RemovePark();
        }
    }
}
