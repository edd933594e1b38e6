using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using calsato.Data.Models;
using calsato.Data.ViewModel.Base;
using calsato.Data.ViewModel.Misc;
using calsato.Utility;
using Acr.UserDialogs;

//PassportComboSelectVM view model for daily life stamp selection window
//This class manages the view model for everything when an selecting going to another
//park in order to choose

namespace calsato.Data.ViewModel
{
    /// <summary>
    /// Lets the user pick a stamp day and a park, either nearby or from the full list, before going
    /// on to check-in.
    /// </summary>
    public class PassportComboSelectVM : ViewModelBase
    {
        #region Fields
        private ObservableCollection<ParkSelectItem> _parkItems;
        private ObservableCollection<Parks> _parks;
        private ObservableCollection<GenericSelectItem> _dayItems;
        private string _selectedPark;
        private string _selectedDay;
        private DateTime _selectedDate;
        /// <summary>
        /// Park codes from the last near-me lookup; empty until NearMe succeeds, so the first list
        /// has only the near-me and view-all boxes.
        /// </summary>
        private List<string> _nearMeIds;
        private bool _canContinue;
        private bool _fromCheckin;
        private bool _fromNetworkErr;
        #endregion

        #region TAG
        /// <TAG>
        /// The TAG contains the class name for showing which class items are being
        /// displayed from in the logs
        /// </>
        private string TAG => typeof(PassportComboSelectVM).FullName;
        #endregion
        #region Public Properties
        /// <ParkItems>
        /// Represents all of the park items from park select web views
        /// </>
        public ObservableCollection<ParkSelectItem> ParkItems
        {
            set => SetProperty(ref _parkItems, value);
        }

        /// <Parks>
        /// Represents all of the park items from db
        /// </>
        public ObservableCollection<Parks> Parks
        {
            set => SetProperty(ref _parks, value);
        }

        /// <DayItems>
        /// Represents each day which contains array of parks that
        /// were stamped on that day
        /// </>
        public ObservableCollection<GenericSelectItem> DayItems
        {
            set => SetProperty(ref _dayItems, value);
        }

        /// <SelectedPark>
        /// Represents which park was selected
        /// </>
        public string SelectedPark
        {
            set => SetProperty(ref _selectedPark, value);
        }

        /// <SelectedDay>
        /// Represents which day was selected
        /// </>
        public string SelectedDay
        {
            set => SetProperty(ref _selectedDay, value);
        }

        /// <CanContinue>
        /// Represents if the continue button is active
        /// </>
        public bool CanContinue
        {
            set => SetProperty(ref _canContinue, value);
        }

        /// <FromCheckin>
        /// Boolean represents if from checkin
        /// </FromCheckin>
        public bool FromCheckin
        {
            set => SetProperty(ref _fromCheckin, value);
        }

        /// <FromNetworkErr>
        /// Boolean represents if from network error
        /// </FromNetworkErr>
        public bool FromNetworkErr
        {
            set => SetProperty(ref _fromNetworkErr, value);
        }
        #endregion

        #region Commands
        /// <BackCommand>
        /// Command calls the Back() method when called
        /// </>
        public ICommand BackCommand { get; }

        /// <ViewAllParksCommand>
        /// Command calls the ShowParksList() method when called
        /// </>
        public ICommand ViewAllParksCommand { get; }
        public ICommand ContinueCommand { get; }
        #endregion

        #region Constructor
        /// <PassportComboSelectVM>
        /// Creates the Park list view model and sets the initial properties
        /// and commands.
        /// </>
        public PassportComboSelectVM()
        {
            try
            {
                // Set through the property setters so the view is told about the new collections.
                ParkItems = new ObservableCollection<ParkSelectItem>();
                DayItems = new ObservableCollection<GenericSelectItem>();
                _nearMeIds = new List<string>();
                BackCommand = new Command(() => Back());
                ViewAllParksCommand = new Command(() => ShowParksList());
                ContinueCommand = new Command(() => Continue());
                // Subscribed with no matching unsubscribe here, so the shared helper keeps this
                // instance alive and calls its handlers while it lives.
                CrossHelper.Current.ParkSelected += OnParkSelected;
                CrossHelper.Current.DaySelected += OnDaySelected;
            }
            catch(Exception e)
            {
                // Log the Exception
                Logger.Error(TAG, e.Message);
            }
        } 
        #endregion

        #region Public Methods
        /// <Init>
        /// Called by the ViewModelFactory after setting the current date and sets some intial properties
        /// </>
        public void Init()
        {
            try
            {
                Refresh();
            }
            catch(Exception e)
            {
                // Log the Exception
                Logger.Error(TAG, e.Message);
            }
        }

        /// <Refresh>
        /// Called to refresh the view
        /// </>
        public void Refresh()
        {
            try
            {
                // Show progress dialog
                UserDialogs.Instance.ShowLoading(ResourceHelper.GetResourceString("dialog_loading"));

                // Get Days
                GenerateDaySelectItems();

                // Get Parks
                GenerateInitialParkItems();

                // Hide progress dialog
                UserDialogs.Instance.HideLoading();

            }
            catch(Exception e)
            {
                // Log the Exception
                Logger.Error(TAG, e.Message);
            }
        }
        #endregion

        #region Private Methods
        /// <Back>
        /// The Back() is called when Navigation Back button on navigation stack
        /// </>
        private async void Back()
        {
            try
            {
                CrossHelper.Current.ViewModelObj.GoToCombo();
            }
            catch(Exception e)
            {
                // Log the Exception
                Logger.Error(TAG, e.Message);
            }
        }

        /// <Continue>
        /// The Continue() is called when the continue button is clicked
        /// </>
        private void Continue()
        {
            try
            {
                // Continue does nothing until both a day and a park have enabled it.
                if (_canContinue)
                {
                    CrossHelper.Current.ViewModelObj.GoToCheckin(this._selectedPark);
                }
            }
            catch (Exception e)
            {
                // Log the Exception
                Logger.Error(TAG, e.Message);
            }
        }

        /// <ShowParksList>
        /// The ShowParksList() is called when the view all parks button is clicked
        /// </>
        public async void ShowParksList()
        {
            try
            {
                // Navigation runs on a worker thread here, not the UI thread.
                await Task.Run(() =>
                {
                    CrossHelper.Current.ViewModelObj.GoToParkList();
                });
            }
            catch(Exception e)
            {
                // Log the Exception
                Logger.Error(TAG, e.Message);
            }
        }

        /// <ShowDaySelect>
        /// The ShowDaySelect() function is called to go to the day select page
        /// when a day is selected, otherwise the continue button is not active
        /// </>
        private async void ShowDaySelect()
        {
            try
            {
                await Task.Run(() =>
                {
                    // Check if active
                    if (this._selectedDay != "" && this._selectedDay != null)
                    {
                        // Goto day select page
                        CrossHelper.Current.ViewModelObj.GoToDaySelect(_selectedDay);
                    }
                    else
                    {
                        // Set from a worker thread, so the property change is raised off the UI
                        // thread.
                        CanContinue = false;
                    }
                });

            }
            catch(Exception e)
            {
                // Log the Exception
                Logger.Error(TAG, e.Message);
            }
        }

        /// <GenerateInitialParkItems>
        /// The GenerateInitialParkItems() is called to get the parks from the sqlite
        /// database and make the park elements boxes
        /// <param name="selectedPark">Defaults to null. Represents a selected park
        /// object to display in the park box</param>
        /// </>
        private void GenerateInitialParkItems(Parks selectedPark = null)
        {
            // With a park given, the list holds only that park; with none, it holds the near-me
            // box, each saved near-me park, then the view-all box.
            try
            {
                // Clear items before adding
                _parkItems.Clear();
                if (selectedPark == null)
                {
                    // Generate near me item
                    ParkSelectItem item = new ParkSelectItem
                    {
                        Id = "stamp_location",
                        Header1 = ResourceHelper.GetResourceString("combo_stamp_select_header"),
                        Header2 = ResourceHelper.GetResourceString("combo_stamp_select_header_two"),
                        Button = ResourceHelper.GetResourceString("combo_start_update_btn"),
                        Icon = AssetManager.LoadFile("nearme_icon")
                    };
                    _parkItems.Add(item);
                    // Codes with no stored park are skipped without a message.
                    foreach (string parkId in _nearMeIds)
                    {
                        Parks savedPark = CrossHelper.Current.Database.GetParkByCode(parkId);
                        if (savedPark != null)
                        {
                            item = new ParkSelectItem
                            {
                                Id = "stamp_location",
                                Header1 = savedPark.Name,
                                Header2 = savedPark.Location,
                                Text1 = savedPark.Region,
                                Icon = AssetManager.LoadFile("sm_locationgreen")
                            };
                            _parkItems.Add(item);
                        }
                    }
                    item = new ParkSelectItem
                    {
                        Id = "view_all",
                        Header1 = ResourceHelper.GetResourceString("combo_stamp_select_all_locations"),
                        Button = ResourceHelper.GetResourceString("combo_view_all_update_btn"),
                        Icon = AssetManager.LoadFile("all_icon")
                    };
                    _parkItems.Add(item);
                }
                else
                {
                    ParkSelectItem item = new ParkSelectItem
                    {
                        Id = "stamp_location",
                        Header1 = selectedPark.Name,
                        Header2 = selectedPark.Location,
                        Text1 = selectedPark.Region,
                        Icon = AssetManager.LoadFile("sm_locationgreen")
                    };
                    _parkItems.Add(item);
                }
            }
            catch(Exception e)
            {
                // Log the Exception
                Logger.Error(TAG, e.Message);
            }
        }

        /// <GenerateDaySelectItems>
        /// The GenerateDaySelectItems() is called to generate the day selectors rows
        /// on the park select specific page
        /// </>
        private void GenerateDaySelectItems()
        {
            try
            {
                // Clear items before adding
                _dayItems.Clear();

                // Add Current Date
                this.AddDate(CrossHelper.DateTimeNow);

                // Subtract 1 to 365 days and make sure they aren't equal
                for (int j = 1; j <= 365; j++)
                {
                    // Walks forward and back one day at a time, so the list alternates future and
                    // past dates around today: 1 + 2 × 365 = 731 entries.
                    this.AddDate(CrossHelper.DateTimeNow.AddDays(j).ToLocalTime());
                    this.AddDate(CrossHelper.DateTimeNow.AddDays(-j).ToLocalTime());
                }
            }
            catch(Exception e)
            {
                // Log the Exception
                Logger.Error(TAG, e.Message);
            }
        }

        /// <AddDate>
        /// The AddDate function is called to add a date to the day selection items
        /// and to skip any days that you are currently selected on
        /// </>
        /// <Param name="date">The date you are currently on and not
        /// selected
        /// /Param>
        private void AddDate(DateTime date)
        {
            try
            {
                // Declare Properties
                string dateValue;
                string dayValue;
                bool isToday = false;

                // Check If TODAY
                if (date.Date == DateTime.Now.Date)
                {
                    dateValue = date.Date.ToString("MM/dd/yyyy");
                    dayValue = ResourceHelper.GetResourceString("daily_today");
                    isToday = true;
                }
                else
                {
                    dateValue = date.Date.ToString("MM/dd/yyyy");
                    dayValue = date.DayOfWeek.ToString();
                }

                // If the current day isn't the one you are on, add it
                if (date != this._selectedDate)
                {
                    this._dayItems.Add(new GenericSelectItem
                    {
                        Id = dateValue,
                        Button = dayValue
                    });
                }
                else
                {
                    this._dayItems.Add(new GenericSelectItem
                    {
                        Id = dateValue,
                        Button = dayValue,
                        HeaderButton = dayValue,
                        SelectedHeaderButton = dayValue
                    });

                    // Only today's entry sets SelectedDay when it matches the selected date.
                    if (isToday)
                    {
                        // default to today if viewing stamp details
                        this.SelectedDay = dayValue;
                    }
                }
            }
            catch(Exception e)
            {
                // Log the Exception
                Logger.Error(TAG, e.Message);
            }
        }

        /// <OnParkChanged>
        /// The OnParkChanged() is called to determine if the continue button
        /// should be enabled
        /// </>
        private void OnParkChanged()
        {
            try
            {
                // Both checks compare against Constants.EMPTY; a null day or park is not equal to
                // it and still enables Continue.
                if (this._selectedDay != Constants.EMPTY)
                {
                    this.CanContinue = true;
                }
            }
            catch(Exception e)
            {
                // Log the Exception
                Logger.Error(TAG, e.Message);
            }
        }

        /// <OnDayChanged>
        /// The OnDayChanged() is called to determine if the continue button
        /// should be enabled
        /// </>
        private void OnDayChanged()
        {
            try
            {
                if (this._selectedPark != Constants.EMPTY)
                {
                    this.CanContinue = true;
                }
            }
            catch(Exception e)
            {
                // Log the Exception
                Logger.Error(TAG, e.Message);
            }
        }

        /// <NearMe>
        /// The NearMe() is called user wants to find parks nearby their current location
        /// </>
        private async void NearMe()
        {
            try
            {
                try
                {
                    // Get Position of User
                    double[] myPosition = await CrossHelper.GetLocation();

                    // Check if our position is valid
                    if (myPosition[0] != Constants.LocationInvalid[0] &&
                        myPosition[1] != Constants.LocationInvalid[1])
                    {
                        // Run Async job for Api request
                        List<string> nearMeIds = await Task.Run(async () =>
                        {
                            // Load near me results
                            await CrossHelper.NearMeSetup(myPosition);

                            // Get nearme ids
                            return await CrossHelper.GetNearMe();
                        });
                        // The ids and the park list change on the UI thread, which reads them.
                        Device.BeginInvokeOnMainThread(() =>
                        {
                            _nearMeIds = nearMeIds;
                            // With no nearby parks the list gets a retry message box and the
                            // view-all box in place of park boxes.
                            if (_nearMeIds.Count == 0)
                            {
                                _parkItems.Clear();

                                // Generate near me item
                                ParkSelectItem item = new ParkSelectItem
                                {
                                    Id = "stamp_location",
                                    Header1 = ResourceHelper.GetResourceString("combo_stamp_none_nearby"),
                                    Header2 = ResourceHelper.GetResourceString("combo_stamp_select_retry"),
                                    Text1 = ResourceHelper.GetResourceString("combo_stamp_select_go_this_phone"),
                                    Text2 = ResourceHelper.GetResourceString("update_return_msg"),
                                    Button = ResourceHelper.GetResourceString("combo_start_update_btn"),
                                    Icon = AssetManager.LoadFile("nearme_icon")
                                };
                                _parkItems.Add(item);

                                item = new ParkSelectItem
                                {
                                    Id = "view_all",
                                    Header1 = ResourceHelper.GetResourceString("combo_stamp_select_all_locations"),
                                    Button = ResourceHelper.GetResourceString("combo_view_all_update_btn"),
                                    Icon = AssetManager.LoadFile("all_icon")
                                };
                                _parkItems.Add(item);
                            }
                            else
                            {
                                GenerateInitialParkItems();
                            }
                        });
                    }
                }
                catch
                {
                    // Log the Exception
                    Logger.Error(TAG, "Unable to get location");
                }
            }
            catch(Exception e)
            {
                // Log the Exception
                Logger.Error(TAG, e.Message);
            }
        }
        #endregion

        #region Event Handlers

        /// <event cref="CrossHelper.ParkSelected"></event>
        /// <summary>
        /// Show the details of the park when any park item is selected.
        /// </summary>
        private void OnParkSelected(PassportParkSelectVM sender, Parks park) =>
            CrossHelper.Current.ViewModelObj.ShowParkDetails(park, _selectedDay, true);

        /// <event cref="CrossHelper.DaySelected"></event>
        /// <summary>
        /// Update our view model properties when any day item is selected.
        /// </summary>
        private void OnDaySelected(PassportDaySelectVM sender, DateTime date)
        {
            // Stored as text in MM/dd/yyyy form, e.g. 07/04/2024, matching the Id of the day
            // items.
            this.SelectedDay = date.ToString("MM/dd/yyyy");
            // Each day choice starts a fresh location lookup and rebuilds the park list.
            this.NearMe();
        }

        /// <summary>
        /// Show the checked in park as the only park item.
        /// </summary>
        private async void ShowCheckedinPark()
        {
            // Clears the selected park before showing the checked-in park as the only box.
            this.SelectedPark = Constants.EMPTY;
            this.GenerateInitialParkItems(CrossHelper.Current.Database.GetParkByCode(CrossHelper.CheckedinPark.Id));
        }
        #endregion
    }
}
