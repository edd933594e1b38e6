/*
 * Backs the passport home page. Init sets the title and sets IsLoggedIn from the app's user
 * context. Refresh awaits GetParks, then starts GetLocationPermission without waiting for it.
 * DetailCommand hands a park id to the shared PassportParkDetailVM, lets the OnParkDetailRequest
 * subscriber load it, then opens TabList. CheckinParkCommand opens the park select page, or the
 * no-network alert when the network or location is off. OnRemovePassportClicked takes a park as
 * JSON, deletes its visits file and its visit rows, then calls RemovePark. The detail, check-in
 * and remove flows share IsBusy, so a tap while one of them runs returns at once.
 */
using Acr.UserDialogs;
using Flurl;
using Flurl.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Rg.Plugins.Popup.Extensions;
using SQLite;
using calsato.Data.Models;
using calsato.Data.Models.Generic;
using calsato.Services;
using calsato.Views.Misc;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using calsato.Data.ViewModel.Base;
using calsato.Utility;
using calsato.Views.Tabbed;
using calsato.Data.Repository;
using calsato.Views.Passport;

namespace calsato.Data.ViewModel
{
    public partial class PassportHomeVM : ViewModelBase
    {
        #region "VARIABLES"
        /// <summary>
        /// Log tag taken from the runtime type, so a derived class logs under its own name.
        /// </summary>
        private string TAG => this.GetType().Name;
        IEnumerable<Parks> _parksDb;
        ObservableCollection<Parks> _parks;
        /// <summary>
        /// The list the page binds. The setter raises no change notification, so the view follows
        /// only changes made inside the collection, such as the Remove in RemovePark.
        /// </summary>
        public ObservableCollection<Parks> Parks
        {
            get { return _parks; }
            set { _parks = value; }
        }
        Parks _park;
        /// <summary>
        /// The item RemovePark takes out of Parks. It is not set from the JSON that
        /// OnRemovePassportClicked reads.
        /// </summary>
        public Parks Park
        {
            get { return _park; }
            set { _park = value; }
        }
        bool _isEmpty;
        public bool IsEmpty
        {
            get { return _isEmpty; }
            set { _isEmpty = value; }
        }
        /// <summary>
        /// Read by GetParkSelect only after GetLocationPermission has been awaited there; false
        /// sends the user to the no-network alert.
        /// </summary>
        bool _locationEnabled;
        bool _isLoggedIn;
        public bool IsLoggedIn
        {
            get { return _isLoggedIn; }
            set { _isLoggedIn = value; }
        }
        #endregion
        #region "INIT"
        public async void Init()
        {
            Logger.Info(TAG, "start");
            PageTitle = AppResource.NavBar_Passport;
            UserContext user = App.UserContext;
            // Logged in needs a user context with both a non-empty email and a non-empty apikey;
            // for example, an email with an empty apikey gives false.
            if (user != null && !string.IsNullOrEmpty(user.email) && !string.IsNullOrEmpty(user.apikey))
                IsLoggedIn = true;
            else
                IsLoggedIn = false;
        }
        #endregion
        #region "METHODS"
        public async void Refresh()
        {
            // The parks are loaded first; the location check is then started but not awaited, so
            // Refresh ends without waiting for it.
            await GetParks();
            _ = GetLocationPermission();
        }
        void RemovePark()
        {
            // A null Park makes this a no-op.
            if (Park != null)
                Parks.Remove(Park);
        }
        #endregion
        #region "COMMANDS"
        /// <summary>
        /// Each read of these properties builds a new Command; the command parameter reaches
        /// GetParkDetail as the park id.
        /// </summary>
        public ICommand DetailCommand { get { return new Command(async (obj) => { await GetParkDetail(obj); }); } }
        public ICommand CheckinParkCommand { get { return new Command(async () => { await GetParkSelect(); }); } }
        #endregion
        #region "CONSTRUCTOR"
        public PassportHomeVM() : base() { }
        #endregion
        #region "API METHODS"
        async Task GetParkDetail(object obj)
        {
            Logger.Info(TAG, "start");
            // A second tap while a flow runs returns here without touching the dialog.
            if (IsBusy) return;
            IsBusy = true;
            IProgressDialog dialog = null;
            try
            {
                // Only a string id passes; null or any other type is logged and reported through
                // OnMessageLabelChanged with a null key.
                string id = obj as String;
                if (id == null)
                {
                    Logger.Error(TAG, "Null id for park");
                    OnMessageLabelChanged?.Invoke(id, AppResource.ResponseParkDetailError);
                    return;
                }
                // The park's visits, on the one PassportParkDetailVM their page (TabList) binds.
                PassportParkDetailVM parkDetailViewModel = PassportParkDetailVM.Instance;
                // The id is set on the shared instance before the subscriber runs, so the loader
                // reads ParkId from it.
                parkDetailViewModel.ParkId = id;
                dialog = UserDialogs.Instance.Loading();
                dialog.Show();
                // With no OnParkDetailRequest subscriber, nothing is pushed and finally hides the
                // loading dialog shown above.
                if (OnParkDetailRequest != null)
                {
                    bool loaded = await OnParkDetailRequest(parkDetailViewModel);
                    if (loaded)
                    {
                        // The push is awaited before the dialog is hidden, so the loading dialog
                        // covers the screen until TabList is on the stack.
                        await AppShell.Current.Navigation.PushModalAsync(new TabList { NavigatingFromPassportCard = true });
                        dialog.Hide();
                        dialog.Dispose();
                    }
                    else
                    {
                        dialog.Hide();
                        dialog.Dispose();
                        Logger.Error(TAG, "Return on loading page");
                        OnMessageLabelChanged?.Invoke(id, AppResource.ResponseParkDetailError);
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Error(TAG, "Error getting park detail");
                Logger.Error(TAG, e.Message);
            }
            finally
            {
                // IsBusy is cleared on every path, including the early return and exceptions;
                // dialog stays null until shown, so Hide is skipped when the method returned
                // before creating it.
                IsBusy = false;
                dialog?.Hide();
            }
        }
        async Task GetParkSelect()
        {
            Logger.Info(TAG, "start");
            if (IsBusy) return;
            IsBusy = true;
            try
            {
                // Checking in needs the network and the location; without either the alert shows
                // the way on (its combo picker).
                await GetLocationPermission();
                if (Xamarin.Essentials.Connectivity.NetworkAccess != Xamarin.Essentials.NetworkAccess.Internet || !_locationEnabled)
                {
                    // The alert gets a fresh PassportComboSelectVM flagged FromNetworkErr and is
                    // wrapped in a NavigationPage before it is pushed.
                    var alert = new NoNetworkCheckinAlert { BindingContext = new PassportComboSelectVM { FromNetworkErr = true } };
                    await AppShell.Current.Navigation.PushModalAsync(new NavigationPage(alert));
                    return;
                }
                PassportParkSelect passportParkSelectPage = new PassportParkSelect();
                await AppShell.Current.Navigation.PushModalAsync(passportParkSelectPage);
            }
            catch (Exception e)
            {
                Logger.Error(TAG, "Error getting park select");
                Logger.Error(TAG, e.Message);
            }
            finally
            {
                IsBusy = false;
            }
        }
        #endregion
        #region "EVENT HANDLERS"
        async void OnRemovePassportClicked(object sender, string msg)
        {
            Logger.Info(TAG, "start");
            if (IsBusy) return;
            IsBusy = true;
            try
            {
                Logger.Info(TAG, "start FromJson");
                // A "null" JSON body gives null and goes to the alert below; malformed JSON throws
                // and ends in the catch.
                Parks park = JsonConvert.DeserializeObject<Parks>(msg);
                if (park != null)
                {
                    // The file name is the app data directory, the display name and ".txt"; for
                    // example, "Oak Hill" gives ".../Oak Hill.txt".
                    var parkFile = $"{Xamarin.Essentials.FileSystem.AppDataDirectory}/{park.DisplayName}.txt";
                    // The visits are read from the file before it is deleted; the database rows
                    // of those visits go too.
                    var passportVisits = PassportRepo.GetPassport(parkFile);
                    App.FileService.DeleteFile(parkFile);
                    if (passportVisits.Count > 0)
                    {
                        // The rows are walked last to first, and each delete is started without
                        // being awaited.
                        foreach (Passport passportVisit in passportVisits.AsEnumerable().Reverse())
                        {
                            _ = PassportRepo.Delete(passportVisit);
                        }
                    }
                    // A one-second pause comes before the park is removed and the popup is closed.
                    await Task.Delay(1000);
                    RemovePark();
                    // Closes the topmost Rg.Plugins popup, then confirms with a toast.
                    await AppShell.Current.Navigation.PopPopupAsync(true);
                    UserDialogs.Instance.Toast(AppResource.RemovedParkMessage);
                }
                else
                {
                    // The alert and the message label both report the JSON error, under the key
                    // "ParkJsonError".
                    UserDialogs.Instance.Alert(AppResource.ParkJsonError, AppResource.AlertErrorTitle, AppResource.OkButtonText);
                    OnMessageLabelChanged?.Invoke("ParkJsonError", AppResource.ParkJsonError);
                }
            }
            catch (Exception e)
            {
                Logger.Error(TAG, "Error getting park");
                Logger.Error(TAG, e.Message);
            }
            finally
            {
                IsBusy = false;
            }
        }
        #endregion
    }
}
