using System;
using Xamarin.Forms;
using System.Windows.Input;
using calsato.Data.Models;
using calsato.Data.Models.Generic;
using calsato.Data.ViewModel.Base;
using calsato.Utility;
using calsato.Views;

//PassportDaySelectVM view model for day select window
//This class manages the view model for everything when an selecting a day in
//to do daily life stamps

namespace calsato.Data.ViewModel
{
    /// <summary>
    /// Lets the user pick the day for a check-in and passes it to the other screens through the
    /// shared helper.
    /// </summary>
    public class PassportDaySelectVM : ViewModelBase
    {
        #region Fields
        private DateTime _currentDate;
        private DateTime _selectedDay;
        private string _selectedPark;
        private string _buttonName;

        private bool? _fromPark;
        private bool? _hasReturned;
        private DateTime _lastSelectedDay;
        private bool _isSelected;

        #endregion

        #region TAG
        /// <TAG>
        /// The TAG contains the class name for showing which class items are being
        /// displayed from in the logs
        /// </>
        private string TAG => typeof(PassportDaySelectVM).FullName;
        #endregion
        #region Public Properties
        /// <CurrentDate>
        /// Represents the current date we are on without choosing anything
        /// </>
        public DateTime CurrentDate
        {
            set => SetProperty(ref _currentDate, value);
        }

        /// <SelectedDay>
        /// Represents the current selected day
        /// </>
        public DateTime SelectedDay
        {
            get => _selectedDay;
            set => SetProperty(ref _selectedDay, value);
        }

        /// <SelectedPark>
        /// Represents the current selected park
        /// </>
        public string SelectedPark
        {
            set => SetProperty(ref _selectedPark, value);
        }

        /// <ButtonName>
        /// Represents the form back button name
        /// </>
        public string ButtonName
        {
            get => _buttonName;
            set => SetProperty(ref _buttonName, value);
        }

        /// <FromPark>
        /// Represents if the user came here from a park checkin
        /// </FromPark>
        public bool? FromPark
        {
            set => SetProperty(ref _fromPark, value);
        }

        /// <HasReturned>
        /// Represents if the user has returned from a location
        /// </>
        public bool? HasReturned
        {
            set => SetProperty(ref _hasReturned, value);
        }

        /// <IsSelected>
        /// Represents if the selected day is today or yesterday
        /// </>
        public bool IsSelected
        {
            set => SetProperty(ref _isSelected, value);
        }
        #endregion

        #region Commands
        public ICommand BackCommand { get; }
        public ICommand ContinueCommand { get; }
        public ICommand DateChosen { get; }
        #endregion

        #region Constructor
        /// <PassportDaySelectVM>
        /// Creates the Park select view model and sets the initial properties
        /// and commands.
        /// </>
        public PassportDaySelectVM()
        {
            try
            {
                BackCommand = new Command(() => Back());
                ContinueCommand = new Command(() => Continue());
                DateChosen = new Command((obj) => DaySet());
                CrossHelper.Current.SelectionMade += OnSelectionMade;
            }
            catch (Exception e)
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
                // With no checked-in park yet, the park with code "PL" is used, so SelectedPark
                // below has a value.
                if (CrossHelper.CheckedinPark == null)
                {
                    CrossHelper.CheckedinPark = CrossHelper.Current.Database.GetParkByCode("PL");
                }

                this.SelectedPark = CrossHelper.CheckedinPark.Id;
                this.FromPark = CrossHelper.CheckinFromPark;
                // Set straight on the field, so no change notice is raised for HasReturned.
                this._hasReturned = CrossHelper.HasReturned;

                // So we can tell if they have returned
                this._lastSelectedDay = this._currentDate;

            }
            catch(Exception e)
            {
                // Log the Exception
                Logger.Error(TAG, e.Message);
            }
        }

        /// <Refresh>
        /// The Refresh() function is called to refresh the view page
        /// </>
        public async void Refresh()
        {
            try
            {
                // Throws when FromPark was never set, since Value on a null bool? fails; the catch
                // then only logs it.
                bool fromCheckin = _fromPark.Value;
                DateTime selectedDay = _selectedDay;

                this.FromPark = fromCheckin;
                
                //By this point the SelectedDay var came through in DaySet() from CheckinVM
                if (selectedDay.Date.Equals(DateTime.MinValue)) {
                    this.SelectedDay = DateTime.Now;
                } else
                {
                    CrossHelper.Current.ViewModelObj.GoToCheckin(_selectedPark);
                }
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
                // Goto checkin page or back to the park
                if (this._fromPark == true)
                {
                    //Go here if they came here from DailyLifeCheckinView
                    CrossHelper.Current.ViewModelObj.GoToCheckin(this._selectedPark);
                }
                else
                {
                    //Go here if they came from PassportStampsView
                    CrossHelper.Current.ViewModelObj.GoToShowPark();
                }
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
        private async void Continue()
        {
            try
            {
                // Show loading indicator
                CrossHelper.Current.Dialogs.ShowLoading(ResourceHelper.GetResourceString("devices_loading"));

                // Get daily life info
                UserContext context = await CrossHelper.CreateUserContext();

                //Check if the dailylifeinfo we are sending has a user id associated with it
                if (context.userID == null || context.userID == "" || this._selectedPark != CrossHelper.CheckedinPark.Id)
                {
                    //Nope, needs one (user is anonymous)
                    context.deviceID = CrossHelper.GetUniqueID();
                }

                context.WhereYouCheckedIn = CrossHelper.CheckedinPark;
                // Copies the stored park so changes to the context do not reach the database
                // object.
                context.WhereYouAreNow = Parks.Copy(CrossHelper.Current.Database.GetParkByCode(this._selectedPark));

                context.WhatDayYouCheckedIn =
                    CrossHelper.GetDayNumFromDate(CrossHelper.CheckinDate.Date).ToString();

                // Show confirmation
                CrossHelper.Current.ViewModelObj.GoToCheckinDetails(CrossHelper.Current.Database.GetParkByCode(this._selectedPark).Id);
                // Hidden after navigation starts; on an exception before this the catch hides it.
                CrossHelper.Current.Dialogs.HideLoading();

            }
            catch(Exception e)
            {
                // Log the Exception
                Logger.Error(TAG, e.Message);
                CrossHelper.Current.Dialogs.HideLoading();
            }
        }

        /// <DaySet>
        /// The DaySet() function is called when a day is touched or even clicked
        /// in the view
        /// </>
        private void DaySet()
        {
            try
            {
                // Send day selected to both passport and daily life to update stuff
                CrossHelper.Current.DaySelectedSend(this._selectedDay);
                CrossHelper.CheckinDate = this._selectedDay;                
            }
            catch (Exception e)
            {
                // Log the Exception
                Logger.Error(TAG, e.Message);
            }
        }

        #endregion

        #region Event Handlers
        /// <summary>
        /// Go to the checkin page of the selected park.
        /// </summary>
        private void GoToSelectedParkCheckin()
        {

            try
            {
                CrossHelper.Current.ViewModelObj.GoToCheckin(this._selectedPark);
            }
            catch (Exception e)
            {
                // Log the Exception
                Logger.Error(TAG, e.Message);
            }
        }

        /// <summary>
        /// Set the selected park to the checked in park.
        /// </summary>
        private void SelectCheckedinPark()
        {
            try
            {
                this.SelectedPark = CrossHelper.CheckedinPark.Id;
            }
            catch (Exception e)
            {
                // Log the Exception
                Logger.Error(TAG, e.Message);
            }
        }

        /// <event cref="CrossHelper.SelectionMade"></event>
        /// <summary>
        /// Update the back button name when a selection is made.
        /// </summary>
        private void OnSelectionMade(object obj)
        {
            try
            {
                // Today and yesterday both mark the day as selectable; any other day clears
                // IsSelected.
                if (CrossHelper.IsDateToday(_selectedDay))
                {
                    this.ButtonName = ResourceHelper.GetResourceString("daily_back_today");
                    this._lastSelectedDay = DateTime.Now;
                    IsSelected = true;
                }
                else
                {
                    string formatted;

                    if (CrossHelper.IsDateYesterday(_selectedDay))
                    {
                        this.ButtonName = ResourceHelper.GetResourceString("daily_back_today");
                        formatted = ResourceHelper.GetResourceString("daily_back_yesterday");
                        IsSelected = true;
                    }
                    else if (_selectedDay.Date < DateTime.Today)
                    {
                        // An earlier day is named by its date.
                        formatted = _selectedDay.ToString("MM/dd/yyyy");
                        IsSelected = false;
                    }
                    else
                    {
                        this.ButtonName = ResourceHelper.GetResourceString("goto_daylife_tomorrow");
                        formatted = ResourceHelper.GetResourceString("daily_back_tomorrow");
                        IsSelected = false;
                    }

                    // Replaces the name set just above, so the resource for the chosen wording is
                    // what shows.
                    this.ButtonName = string.Format(ResourceHelper.GetResourceString("daily_selected_back"), formatted);

                    // Remembers the chosen day; for today the current time is stored instead.
                    this._lastSelectedDay = _selectedDay;
                }
            }
            catch (Exception e)
            {
                // Log the Exception
                Logger.Error(TAG, e.Message);
            }
        }
        #endregion
    }
}
