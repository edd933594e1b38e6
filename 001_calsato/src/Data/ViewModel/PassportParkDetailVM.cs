/*
 * Holds the open park for the park pages through one static Instance. A caller sets ParkId, the
 * detail loader fills Park (CurrentPark is the same value), and GetPassportVisits refills
 * PassportParks from the local passport table. EditNote opens QuickNotePopup and reloads the
 * visits when NotesEntryVM sends "Save/Close". Removal runs from RemoveVisitCheck, which keeps the
 * visit in _passport and opens RemoveSavedVisit, through that popup's event to RemoveVisit, which
 * deletes the visit through the passport service, rewrites the park's visits file without it and
 * deletes its row. Close, EditNote, RemoveVisitCheck, GetParkDetail and GetParkSelect share
 * IsBusy; RemoveVisit does not check it.
 */
using Acr.UserDialogs;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Rg.Plugins.Popup.Extensions;
using calsato.Data.Models;
using calsato.Data.Models.Generic;
using calsato.Data.ViewModel.Base;
using calsato.Services;
using calsato.Views.Misc;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using calsato.Views;
using calsato.Utility;
using calsato.Views.Passport;
using calsato.Data.Repository;

namespace calsato.Data.ViewModel
{
    public partial class PassportParkDetailVM : ViewModelBase
    {
        #region "VARIABLES"
        /// <summary>
        /// Log tag taken from the runtime type.
        /// </summary>
        private string TAG => this.GetType().Name;
        /// <summary>
        /// The one instance the park pages bind (TabList, ParkDetail).
        /// </summary>
        public static PassportParkDetailVM Instance { get; } = new PassportParkDetailVM();
        /// <summary>
        /// The park's page on the parks department's web site.
        /// </summary>
        public string SourceOfTruth { get; set; }
        /// <summary>
        /// The park whose detail is open: the park of these visits (Park).
        /// </summary>
        public Parks CurrentPark
        {
            // A second name for Park: both read and write the same _park field.
            get { return Park; }
            set { Park = value; }
        }
        /// <summary>
        /// The id of the park asked for; OnParkDetailRequest loads it into Park.
        /// </summary>
        public string ParkId { get; set; }
        Parks _park;
        public Parks Park
        {
            get { return _park; }
            set { _park = value; }
        }
        ObservableCollection<Passport> _passportParks;
        /// <summary>
        /// Created on the first GetPassportVisits and kept after that; the setter raises no
        /// notification, so the view follows the refills made inside this one collection.
        /// </summary>
        public ObservableCollection<Passport> PassportParks
        {
            get { return _passportParks; }
            set { _passportParks = value; }
        }
        /// <summary>
        /// The visit waiting for removal. RemoveVisitCheck sets it and RemoveVisit reads it; it
        /// stays set after the removal.
        /// </summary>
        Passport _passport;
        bool? _fromPark;
        /// <summary>
        /// Three states: null means it has not been set.
        /// </summary>
        public bool? FromPark
        {
            get { return _fromPark; }
            set { _fromPark = value; }
        }
        #endregion
        #region "INIT"
        public void Init() { }
        #endregion
        #region "METHODS"
        public void Refresh() { }
        /// <summary>
        /// The park's visits from the passport table, newest first, refilled in place so the bound
        /// list follows.
        /// </summary>
        public void GetPassportVisits()
        {
            // Created once and then reused, so Clear and Add reach the bound list without
            // replacing the property.
            if (PassportParks == null) PassportParks = new ObservableCollection<Passport>();
            PassportParks.Clear();
            string parkName = Park?.Name;
            // ToList runs the query before the loop; ordering by VisitDate descending puts the
            // newest visit first.
            foreach (Passport visit in App.Connection.Table<Passport>().Where(p => p.ParkName == parkName).OrderByDescending(p => p.VisitDate).ToList())
            {
                PassportParks.Add(visit);
            }
        }
        #endregion
        #region "COMMANDS"
        /// <summary>
        /// Each read builds a new Command; EditCommand and RemoveVisitCommand receive the tapped
        /// visit as their parameter.
        /// </summary>
        public ICommand CloseCommand { get { return new Command(() => { Close(); }); } }
        public ICommand EditCommand { get { return new Command((obj) => { EditNote(obj); }); } }
        public ICommand RemoveVisitCommand { get { return new Command((obj) => { RemoveVisitCheck(obj); }); } }
        public ICommand DetailCommand { get { return new Command(async (obj) => { await GetParkDetail(obj); }); } }
        public ICommand CheckinParkCommand { get { return new Command(async () => { await GetParkSelect(); }); } }
        #endregion
        #region "CONSTRUCTOR"
        public PassportParkDetailVM() : base() { }
        #endregion
        #region "API METHODS"
        async void Close()
        {
            Logger.Info(TAG, "start");
            if (IsBusy) return;
            IsBusy = true;
            try
            {
                // Pops the topmost modal page, the park page that bound this instance.
                await AppShell.Current.Navigation.PopModalAsync();
            }
            catch (Exception e)
            {
                Logger.Error(TAG, "Error closing park detail");
                Logger.Error(TAG, e.Message);
            }
            finally
            {
                IsBusy = false;
            }
        }
        async void EditNote(object obj)
        {
            Logger.Info(TAG, "start");
            if (IsBusy) return;
            IsBusy = true;
            // The parameter is cast to Passport; a null parameter reaches the alert branch.
            var passport = (Passport)obj;
            try
            {
                Logger.Info(TAG, "start FromJson");
                if (passport != null)
                {
                    QuickNotePopup popupPage = new QuickNotePopup(passport);
                    // The visits are read again once the note is saved or the popup closed.
                    MessagingCenter.Subscribe<NotesEntryVM, string>(this, "Save/Close", (sender, result) =>
                    {
                        MessagingCenter.Unsubscribe<NotesEntryVM, string>(this, "Save/Close");
                        GetPassportVisits();
                    });
                    await AppShell.Current.Navigation.PushModalAsync(popupPage);
                }
                else
                {
                    UserDialogs.Instance.Alert(AppResource.PassportEditError, AppResource.AlertErrorTitle, AppResource.OkButtonText);
                    OnMessageLabelChanged?.Invoke("ParkJsonError", AppResource.PassportEditError);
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
                // Runs right after the popup is pushed, as well as after a failure, so the list is
                // reloaded once now and again on "Save/Close".
                GetPassportVisits();
            }
        }
        async void RemoveVisitCheck(object obj)
        {
            Logger.Info(TAG, "start");
            if (IsBusy) return;
            IsBusy = true;
            var passport = (Passport)obj;
            try
            {
                Logger.Info(TAG, "start FromJson");
                if (passport != null)
                {
                    // Kept in a field because the popup's event delivers a ParkMessage, not the
                    // visit.
                    _passport = passport;
                    RemoveSavedVisit popupPage = new RemoveSavedVisit(passport);
                    // Each call subscribes OnRemoveParkPassport to the event of its own new popup.
                    popupPage.OnRemovePassportClicked += OnRemoveParkPassport;
                    await AppShell.Current.Navigation.PushModalAsync(popupPage);
                }
                else
                {
                    UserDialogs.Instance.Alert(AppResource.PassportRemoveError, AppResource.AlertErrorTitle, AppResource.OkButtonText);
                    OnMessageLabelChanged?.Invoke("ParkJsonError", AppResource.PassportRemoveError);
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
        async void RemoveVisit()
        {
            // The loading dialog is created before the try so the catch can hide it.
            var dialog = UserDialogs.Instance.Loading();
            try
            {
                dialog.Show();
                UserContext user = App.UserContext;
                // Needs a pending _passport; a null throws here and ends in the catch. Signed out
                // (no user context) the local repository deletes it.
                ResultValue resultValue = await App.PassportRS.DeletePassportAsync(_passport, user);
                if (resultValue.Success)
                {
                    // The file path is the app data directory, the file name of FILEPATH without
                    // its extension, and ".txt"; for example, FILEPATH "a/Oak Hill.json" gives
                    // ".../Oak Hill.txt".
                    var passportFile = $"{Xamarin.Essentials.FileSystem.AppDataDirectory}/{Path.GetFileNameWithoutExtension(_passport.FILEPATH)}.txt";
                    bool removed = false;
                    if (App.FileService.FileExists(passportFile))
                    {
                        List<Passport> passports = PassportRepo.GetPassport(passportFile);
                        StringBuilder sb = new StringBuilder();
                        // Counts the lines written so far, so a newline goes only between visits.
                        // Dropping visit 2 from visits 1, 2 and 3 leaves two JSON lines, 1 and
                        // then 3, with no trailing newline.
                        int count = 0;
                        foreach (Passport p in passports)
                        {
                            // Visits are matched by ID; removed turns true only if the visit was
                            // in the file.
                            if (p.ID == _passport.ID)
                            {
                                removed = true;
                                continue;
                            }
                            else
                            {
                                if (count > 0)
                                    sb.Append(Environment.NewLine);
                                sb.Append($"{JsonConvert.SerializeObject(p)}");
                                count++;
                            }
                        }
                        // The file is rewritten even when nothing matched; if the removed visit
                        // was the only one, the file becomes empty.
                        App.FileService.SaveFile(passportFile, Encoding.UTF8.GetBytes(sb.ToString()));
                    }
                    // The visit's row goes too (signed in the web API's delete reaches the table
                    // only with the next sync otherwise).
                    await PassportRepo.Delete(_passport);
                    dialog.Hide();
                    dialog.Dispose();
                    // With no visits file, or no matching visit in it, the user sees the error
                    // alert even though the service call and the row delete succeeded, and the
                    // popup stays open.
                    if (removed)
                    {
                        // Pops the RemoveSavedVisit page, then confirms and reloads the list.
                        await AppShell.Current.Navigation.PopModalAsync(true);
                        UserDialogs.Instance.Toast(AppResource.RemovedVisitMessage);
                        GetPassportVisits();
                    }
                    else
                    {
                        UserDialogs.Instance.Alert(AppResource.AlertRemovedVisitError, AppResource.AlertErrorTitle, AppResource.OkButtonText);
                    }
                }
                else
                {
                    dialog.Hide();
                    dialog.Dispose();
                    // On a failed service result the popup is closed before the error alert shows.
                    await AppShell.Current.Navigation.PopModalAsync(true);
                    UserDialogs.Instance.Alert(AppResource.AlertRemovedVisitError, AppResource.AlertErrorTitle, AppResource.OkButtonText);
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one thrown by a null _passport, is logged with text
                // from the resource manager, and the message label shows the loading error with
                // the exception text.
                Logger.Error(TAG, $"{resourceManager.GetString("LogLoadError", AppResource.Culture)}");
                Logger.Error(TAG, $"{resourceManager.GetString("ErrorMessage", AppResource.Culture)} {ex.Message}");
                dialog.Hide();
                dialog.Dispose();
                OnMessageLabelChanged?.Invoke(TAG, 
                    $"{resourceManager.GetString("AlertErrorApiLoading", AppResource.Culture)}\n {ex.Message}");
            }
        }
        /// <summary>
        /// Builds a new ParkDetailViewModel for each call and opens ParkDetail with it, so this
        /// path does not touch the shared Instance.
        /// </summary>
        async Task GetParkDetail(object obj)
        {
            Logger.Info(TAG, "start");
            if (IsBusy) return;
            IsBusy = true;
            IProgressDialog dialog = null;
            try
            {
                string id = obj as String;
                // A null or non-string id is reported through OnMessageLabelChanged with a null
                // key.
                if (id == null)
                {
                    Logger.Error(TAG, "Null id for park");
                    OnMessageLabelChanged?.Invoke(id, resourceManager.GetString("ResponseParkDetailError", AppResource.Culture));
                    return;
                }
                ParkDetailViewModel parkDetailViewModel = new ParkDetailViewModel
                {
                    ParkId = id,
                };
                dialog = UserDialogs.Instance.Loading();
                dialog.Show();
                // With no subscriber nothing is pushed, and the finally hides the dialog.
                if (OnParkDetailRequest != null)
                {
                    bool loaded = await OnParkDetailRequest(parkDetailViewModel);
                    if (loaded)
                    {
                        await AppShell.Current.Navigation.PushModalAsync(new ParkDetail(parkDetailViewModel));
                        dialog.Hide();
                        dialog.Dispose();
                    }
                    else
                    {
                        dialog.Hide();
                        dialog.Dispose();
                        Logger.Error(TAG, "Return on loading page");
                        OnMessageLabelChanged?.Invoke(id, resourceManager.GetString("ResponseParkDetailError", AppResource.Culture));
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
                IsBusy = false;
                dialog?.Hide();
            }
        }
        /// <summary>
        /// Opens the park select page directly, with no network or location check.
        /// </summary>
        async Task GetParkSelect()
        {
            Logger.Info(TAG, "start");
            if (IsBusy) return;
            IsBusy = true;
            try
            {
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
        /// <summary>
        /// The message itself is ignored: the visit comes from _passport. RemoveVisit is async
        /// void, so this handler returns before the removal finishes.
        /// </summary>
        void OnRemoveParkPassport(calsato.Views.Misc.RemoveSavedVisit sender, ParkMessage parkMsg)
        {
            RemoveVisit();
        }
        #endregion
    }
}
