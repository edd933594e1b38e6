/*
 * Drives the check-in choice of a park and a day. AddUniquePassportPark loads every stored park
 * into Parks, selects the one whose Id matches the code, and ShowDaySelect opens
 * FromSelectParkPopup for it. Setting SelectedPark recomputes ButtonName from the matching park.
 * Continue looks the park up again and opens ParkDetail in passport mode for SelectedDay, or for
 * the current time when no day is set; Back closes the page. Parks are matched by DisplayName
 * throughout, so when two parks share a display name the first one is used.
 */
using Acr.UserDialogs;
using Flurl;
using Flurl.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using calsato.Data.Models;
using calsato.Data.Models.Generic;
using calsato.Data.ViewModel.Base;
using calsato.Data.ViewModel.Misc;
using calsato.Services;
using calsato.Views.Misc;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using Xamarin.Forms;
using System.Threading.Tasks;
using calsato.Utility;
using calsato.Views.Passport;
using calsato.Views;

namespace calsato.Data.ViewModel
{
    /// <summary>
    /// Parks must be loaded before SelectedPark is set, because the setter searches Parks through
    /// OnParkChanged.
    /// </summary>
    public class PassportParkSelectVM : ViewModelBase
    {
        #region "VARIABLES"
        private string TAG => this.GetType().Name;
        /// <summary>
        /// Items for the day popup. ShowDaySelect clears this list and adds at most one item to it.
        /// </summary>
        ObservableCollection<ParkSelectItem> _parkItems;
        public ObservableCollection<ParkSelectItem> ParkItems
        {
            get { return _parkItems; }
            set { _parkItems = value; }
        }
        /// <summary>
        /// Filled from the local Parks table by AddUniquePassportPark; Continue and OnParkChanged
        /// search it by display name.
        /// </summary>
        ObservableCollection<Parks> _parks;
        public ObservableCollection<Parks> Parks
        {
            get { return _parks; }
            set { _parks = value; }
        }
        string _selectedPark;
        /// <summary>
        /// Holds a park's display name, not its id. Every set, even with the same value, runs
        /// OnParkChanged.
        /// </summary>
        public string SelectedPark
        {
            get { return _selectedPark; }
            set
            {
                _selectedPark = value;
                OnParkChanged();
            }
        }
        DateTime? _selectedDay;
        /// <summary>
        /// Null means no day was chosen; Continue then uses the current date and time.
        /// </summary>
        public DateTime? SelectedDay
        {
            get { return _selectedDay; }
            set { _selectedDay = value; }
        }
        string _buttonName;
        /// <summary>
        /// The only property here whose setter raises a change notification, so the button text
        /// follows each park change.
        /// </summary>
        public string ButtonName
        {
            get
            {
                return _buttonName;
            }
            set
            {
                _buttonName = value;
                OnPropertyChanged("ButtonName");
            }
        }
        #endregion
        #region "INIT"
        public void Init() { }
        #endregion
        #region "METHODS"
        public void Refresh() { }
        #endregion
        #region "COMMANDS"
        public ICommand BackCommand { get { return new Command(() => { Back(); }); } }
        public ICommand ContinueCommand { get { return new Command(() => { Continue(); }); } }
        #endregion
        #region "CONSTRUCTOR"
        public PassportParkSelectVM() : base() { }
        #endregion
        #region "API METHODS"
        async void Back()
        {
            Logger.Info(TAG, "start");
            if (IsBusy) return;
            IsBusy = true;
            try
            {
                // Pops the topmost modal page.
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
        async void Continue()
        {
            Logger.Info(TAG, "start");
            if (IsBusy) return;
            IsBusy = true;
            try
            {
                // Three outcomes: no park set, a park with a day set, or a park with no day set. A
                // missing park or a failed lookup shows the same not-selected alert.
                if (SelectedPark != null)
                {
                    if (SelectedDay != null)
                    {
                        // A non-null DateTime? passed through Convert.ToDateTime gives its value
                        // unchanged.
                        DateTime dateTime = Convert.ToDateTime(SelectedDay);
                        // Takes the first park whose display name equals SelectedPark; with no
                        // match the not-selected alert is shown.
                        var item = Parks.FirstOrDefault((s) => s.DisplayName == SelectedPark);
                        if (item != null)
                        {
                            ParkDetailViewModel parkDetailViewModel = new ParkDetailViewModel
                            {
                                Park = item,
                                SelectedDate = dateTime,
                                PassportMode = true,
                                SavedParkVisit = false
                            };
                            // The push is awaited, so IsBusy is cleared once navigation finishes.
                            await AppShell.Current.Navigation.PushModalAsync(new ParkDetail(parkDetailViewModel));
                        }
                        else
                        {
                            UserDialogs.Instance.Alert(AppResource.ParkNotSelectedMessage, AppResource.AlertErrorTitle, AppResource.OkButtonText);
                        }
                    }  
                    else
                    {
                        // With no day set, the visit is dated at the current date and time.
                        DateTime dateTime = DateTime.Now;
                        var item = Parks.FirstOrDefault((s) => s.DisplayName == SelectedPark);
                        if (item != null)
                        {
                            ParkDetailViewModel parkDetailViewModel = new ParkDetailViewModel
                            {
                                Park = item,
                                SelectedDate = dateTime,
                                PassportMode = true,
                                SavedParkVisit = false
                            };
                            await AppShell.Current.Navigation.PushModalAsync(new ParkDetail(parkDetailViewModel));
                        }
                        else
                        {
                            UserDialogs.Instance.Alert(AppResource.ParkNotSelectedMessage, AppResource.AlertErrorTitle, AppResource.OkButtonText);
                        }
                    }
                }
                else
                {
                    UserDialogs.Instance.Alert(AppResource.ParkNotSelectedMessage, AppResource.AlertErrorTitle, AppResource.OkButtonText);
                }
            }
            catch (Exception e)
            {
                Logger.Error(TAG, $"{resourceManager.GetString("LogLoadError", AppResource.Culture)}");
                Logger.Error(TAG, $"{resourceManager.GetString("ErrorMessage", AppResource.Culture)} {e.Message}");
                // Any exception is logged with resource text and shows the same not-selected alert
                // as a missing park.
                UserDialogs.Instance.Alert(AppResource.ParkNotSelectedMessage, AppResource.AlertErrorTitle, AppResource.OkButtonText);
            }
            finally
            {
                IsBusy = false;
            }
        }
        /// <summary>
        /// The park checked on the check-in page (PassportParkSelect): the park of the check-in,
        /// whose day is chosen next (ShowDaySelect).
        /// </summary>
        public Task AddUniquePassportPark(int parkCode)
        {
            // The list is reloaded from the table before the selection, so OnParkChanged finds the
            // park when SelectedPark is set.
            Parks = new ObservableCollection<Parks>(App.Connection.Table<Parks>().ToList());
            SelectedPark = Parks.First((s) => s.Id == parkCode.ToString()).DisplayName;
            ShowDaySelect();
            return Task.CompletedTask;
        }
        async void ShowDaySelect()
        {
            try
            {
                if (SelectedPark != null)
                {
                    // The collection is created only once and then reused.
                    if (ParkItems == null)
                        ParkItems = new ObservableCollection<ParkSelectItem>();
                    
                    ParkItems.Clear();
                    var item = Parks.FirstOrDefault((s) => s.DisplayName == SelectedPark);
                    if (item != null)
                    {
                        // A park is added only if its ReopenDay parses as a DayOfWeek value. Parks that
                        // fail to parse are skipped.
                        bool check = DayOfWeek.TryParse(item.ReopenDay, out DayOfWeek enumResult);
                        // When the parse fails ParkItems stays empty, so ParkItems[0] below throws
                        // and the catch shows the not-selected alert.
                        if (check)
                        {
                            // The item starts with no chosen date.
                            ParkSelectItem parkSelectItem = new ParkSelectItem() { Title = item.DisplayName, Item = item, SelectedDate = null };
                            ParkItems.Add(parkSelectItem);
                        }
                    }          
                    // Opens the popup with the selected park's item, the only one since the list
                    // is cleared above. The check-in page adds the park off the UI thread, so the
                    // popup is pushed on it.
                    FromSelectParkPopup popupPage = new FromSelectParkPopup(ParkItems[0]);
                    await Device.InvokeOnMainThreadAsync(() => AppShell.Current.Navigation.PushModalAsync(popupPage));
                }
                else
                {
                    // Reached when SelectedPark is null.
                    UserDialogs.Instance.Alert(AppResource.ParkNotSelectedMessage,
                        AppResource.AlertErrorTitle,
                        AppResource.OkButtonText);
                }
            }
            catch (Exception e)
            {
                // Errors are logged, and the user sees the not-selected alert.
                Logger.Error(TAG, "Error getting from select popup");
                Logger.Error(TAG, e.Message);
                UserDialogs.Instance.Alert(AppResource.ParkNotSelectedMessage, AppResource.AlertErrorTitle, AppResource.OkButtonText);
            } 
        }
        #endregion
        #region "EVENT HANDLERS"
        /// <summary>
        /// Builds one item per row of the Parks table, finding each row by the display name at the
        /// same index in Parks. Parks must therefore hold at least as many entries as the table,
        /// with names present there, or First or the indexer throws.
        /// </summary>
        void GenerateInitialParkItems() 
        {
            Logger.Info(TAG, "GenerateInitialParkItems start");

            ParkItems = new ObservableCollection<ParkSelectItem>();
            var stored = App.Connection.Table<Parks>().ToList();
            // The loop bound counts the table again on each pass rather than using stored.Count.
            for (int i = 0; i < App.Connection.Table<Parks>().Count(); i++)
            {
                ParkSelectItem parkSelectItem = new ParkSelectItem();
                var park = stored.First(p => p.DisplayName == Parks[i].DisplayName);
                parkSelectItem.Title = park.DisplayName;
                parkSelectItem.Item = park;
                parkSelectItem.SelectedDate = null;
                ParkItems.Add(parkSelectItem);
            }
            Logger.Info(TAG, "GenerateInitialParkItems end");
        }
        void OnParkChanged()
        {
            // With no matching park, ButtonName keeps its previous text.
            var park = Parks.FirstOrDefault((s) => s.DisplayName == SelectedPark);
            if (park != null)
            {
                // The button text is the localized MarkPositiveSubmitQuick text, a newline, then
                // the park's display name, such as "…\nOak Hill".
                ButtonName = $"{resourceManager.GetString("MarkPositiveSubmitQuick", AppResource.Culture)}\n{park.DisplayName}";
            }
        }
        #endregion
    }
}
