/*
 * Backs the park filter page. Init, run once through Refresh, takes the two switch lists and the
 * checkbox list from App. OnFilterChanged turns the checked entries into a count and a list of
 * matching park ids read through DBHelper. Clear unchecks every entry in the three lists. Back
 * saves that state first, publishing the park ids to App.FilteredParkIds and storing the checked
 * ids on the signed-in user's context, then shows an alert and returns to the map tab. The lists
 * and _filterIds are null until Init has run, so the other methods need Init or Refresh first.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using Microsoft.AppCenter.Analytics;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Maps;
using calsato.Data.Models.Generic;
using calsato.Data.Utility;
using calsato.Data.ViewModel.Base;
using calsato.Utility;
using calsato.Views;
using calsato.Views.Tabbed;

namespace calsato.Data.ViewModel
{
    public partial class FiltersPageVM : ViewModelBase
    {
        private string TAG => this.GetTag();

        /// <summary>
        /// Set by Init; Refresh reads it so the lists are taken from App only on its first call.
        /// </summary>
        bool _initialized;

        private ObservableCollection<FilterGroupJson> _switchFilters1;
        public ObservableCollection<FilterGroupJson> SwitchFilters1
        {
            get => _switchFilters1;
            set => SetProperty(ref _switchFilters1, value);
        }

        private ObservableCollection<FilterGroupJson> _switchFilters2;
        public ObservableCollection<FilterGroupJson> SwitchFilters2
        {
            get => _switchFilters2;
            set => SetProperty(ref _switchFilters2, value);
        }

        private ObservableCollection<FilterGroupJson> _checkboxFilters;
        public ObservableCollection<FilterGroupJson> CheckboxFilters
        {
            get => _checkboxFilters;
            set => SetProperty(ref _checkboxFilters, value);
        }

        private string _showName;
        public string ShowName
        {
            get => _showName;
            set => SetProperty(ref _showName, value);
        }

        private int _filterCount;
        public int FilterCount
        {
            get => _filterCount;
            set => SetProperty(ref _filterCount, value);
        }

        /// <summary>
        /// Only read by OnFilterChanged: with no filter checked, HasFilters becomes false only when
        /// this is exactly 1.
        /// </summary>
        private double _opacity;
        public double Opacity
        {
            get => _opacity;
            set => SetProperty(ref _opacity, value);
        }

        /// <summary>
        /// Park ids matching the checked filters, replaced whole by each OnFilterChanged call and
        /// handed to App by SaveFilters; empty after Init.
        /// </summary>
        private List<string> _filterIds;

        private bool _noMatchingParks;
        public bool NoMatchingParks
        {
            get => _noMatchingParks;
            set => SetProperty(ref _noMatchingParks, value);
        }

        private bool _hasFilters;
        public bool HasFilters
        {
            get => _hasFilters;
            set => SetProperty(ref _hasFilters, value);
        }

        // Commands to be bound to
        public ICommand ClearCommand { get; }
        public ICommand BackCommand { get; }
        public ICommand ChangeCommand { get; }

        // Methods
        #region -------------- Methods -----------------
        public void Init()
        {
            SwitchFilters1 = App.SwitchFilters1;
            SwitchFilters2 = App.SwitchFilters2;
            CheckboxFilters = App.CheckboxFilters;

            _filterIds = new List<string>();

            _initialized = true;
        }

        public void Refresh()
        {
            if (!_initialized)
            {
                Init();
            }

            // Show all filters, count selected filters
            ResetFilters();

            // Count filters that are checked, update controls
            OnFilterChanged();
        }
        #endregion

        #region -------------- Commands -----------------
        /// <summary>
        /// Only sets IsChecked to false; Clear itself does not call OnFilterChanged, so FilterCount
        /// and _filterIds keep their old values until it runs.
        /// </summary>
        private void Clear()
        {
            // Loop through the Filter lists and change the isChecked value to false
            var filters1 = SwitchFilters1.Where(f => f.IsChecked).ToList();
            // Iterates a separate list of the checked entries, so changing IsChecked does not
            // disturb enumeration of the source collection.
            for (int i = 0; i < filters1.Count; i++)
            {
                filters1[i].IsChecked = false;
            }

            var filters2 = SwitchFilters2.Where(f => f.IsChecked).ToList();
            for (int i = 0; i < filters2.Count; i++)
            {
                filters2[i].IsChecked = false;
            }

            var filters3 = CheckboxFilters.Where(f => f.IsChecked).ToList();
            for (int i = 0; i < filters3.Count; i++)
            {
                filters3[i].IsChecked = false;
            }
        }

        /// <summary>
        /// SaveFilters is not awaited; it has nothing to wait for, so the filters are stored before
        /// the alert and navigation.
        /// </summary>
        private async void Back()
        {
            // Save the current filter state
            SaveFilters();

            Analytics.TrackEvent(Constants.MENU_FILTER);

            // Display dialog
            await Application.Current.MainPage.DisplayAlert(AppResource.Filter_Appling_Title, AppResource.Filter_Applying_Message, AppResource.Ok);

            // Navigate back to the map
            await TabMap.ShowAsync();
        }

        /// <summary>
        /// Checked ids are gathered in order: first list, second list, then checkboxes. Example:
        /// ids A and B checked give FilterCount 2, and each is resolved to parks below; a park
        /// reached by both appears once.
        /// </summary>
        public void OnFilterChanged()
        {
            var filterIds = new List<string>();
            // Get the list of parkIds of Parks matching the current filters
            var filters = SwitchFilters1.Where(f => f.IsChecked).Select(f => f.Id).ToList();
            filters.AddRange(SwitchFilters2.Where(f => f.IsChecked).Select(f => f.Id).ToList());
            filters.AddRange(CheckboxFilters.Where(f => f.IsChecked).Select(f => f.Id).ToList());

            FilterCount = filters.Count;

            // Each id is resolved by the group it names: the first item's attribute, a location,
            // the passport parks, or else attributes and facilities.
            filters.ForEach(f => {
                // Each id is looked up in the three lists.
                var switchFilter = App.SwitchFilters1.Concat(App.SwitchFilters2).Concat(App.CheckboxFilters).Where(s => s.Id.Equals(f)).FirstOrDefault();
                // An id with no matching group adds no parks but still counts in FilterCount.
                if (switchFilter != null)
                {
                    if (switchFilter.Items.Count > 0)
                    {
                        // Only Items[0] is looked up, even when the group holds more items.
                        var parks = DBHelper.GetParksByAttributes(switchFilter.Items[0].Id).Select(p => p.ParkId).ToList();
                        foreach (var parkId in parks)
                        {
                            // Keeps the list free of duplicates in first-seen order, so a park
                            // matching several filters is listed once and the result is a union of
                            // the filters, not an intersection.
                            if (!filterIds.Contains(parkId))
                                filterIds.Add(parkId);
                        }
                    } else if (switchFilter.Id.Equals(FilterIDs.LOCATION.GetCode()))
                    {
                        // Takes the part after the first dash, e.g. "x-north-y" gives "north"; the
                        // id must contain a dash for index 1 to exist.
                        var location = f.Split('-')[1];
                        var parks = DBHelper.GetParksByLocation(location).Select(p => p.ParkId).ToList();
                        foreach (var parkId in parks)
                        {
                            if (!filterIds.Contains(parkId))
                                filterIds.Add(parkId);
                        }
                    } else if (switchFilter.Id.Equals(FilterIDs.MY_LORDALIA.GetCode()))
                    {
                        // GetPassportParks takes no argument; these parks come from the passport
                        // data alone.
                        var parks = DBHelper.GetPassportParks().Select(p => p.ParkId).ToList();
                        foreach (var parkId in parks)
                        {
                            if (!filterIds.Contains(parkId))
                                filterIds.Add(parkId);
                        }
                    } else
                    {
                        // This branch loops over every checked id, not just f, so each filter
                        // reaching it adds the parks of all checked ids by attribute and facility.
                        filters.ForEach(filterId =>
                        {
                            var parksByAttr = DBHelper.GetParksByAttributes(filterId);
                            var parksByFac = DBHelper.GetParksByFacilities(filterId);

                            // Union and Distinct drop repeated park objects; the Contains check
                            // below drops repeated ids.
                            var parks = parksByAttr.Union(parksByFac).Distinct().Select(p => p.ParkId).ToList();
                            foreach (var parkId in parks)
                            {
                                if (!filterIds.Contains(parkId))
                                    filterIds.Add(parkId);
                            }
                        });
                    }
                }
            });

            // Save list to App
            _filterIds = filterIds;

            // Reset first so an earlier no-match state does not remain once filters change.
            NoMatchingParks = false;
            // With nothing checked and Opacity at 1, HasFilters becomes false and NoMatchingParks
            // stays false. With any other Opacity, HasFilters becomes true and, as the list is
            // empty, NoMatchingParks becomes true.
            if (Opacity == 1 && filters.Count == 0)
            {
                HasFilters = false;
                return;
            }

            HasFilters = true;
            // Example: one checked filter whose park query returns nothing leaves _filterIds
            // empty, so HasFilters and NoMatchingParks are both true.
            if (_filterIds.Count == 0)
            {
                NoMatchingParks = true;
            }
        }

        /// <summary>
        /// async void: the caller cannot await this, and an exception here never reaches Back.
        /// The checked filters are kept with the signed-in account; signed out, only for the list.
        /// </summary>
        private async void SaveFilters()
        {
            // Disable back button
            MessagingCenter.Send(new SaveFiltersMessage(), "DisableBackOnFilters");

            // Get the user context object
            var context = App.UserContext;

            // The matching park ids narrow the list and the map.
            App.FilteredParkIds = _filterIds;

            // Reads the lists from App, not through the properties set by Init.
            var filters = new List<string>();
            filters.AddRange(App.SwitchFilters1.Where(f => f.IsChecked).Select(f => f.Id).ToList());
            filters.AddRange(App.SwitchFilters2.Where(f => f.IsChecked).Select(f => f.Id).ToList());
            filters.AddRange(App.CheckboxFilters.Where(f => f.IsChecked).Select(f => f.Id).ToList());

            // Signed out, the park ids are already published above, but the checked ids are not
            // stored.
            if (context == null) return;
            context.lastFilters = filters;

            // Save to the DB
            App.Connection.Update(context);
        }
        #endregion
    }
}
