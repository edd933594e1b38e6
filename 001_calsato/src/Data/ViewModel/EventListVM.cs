/*
 * Loads one park's events for the list screen and groups them by month. Setting Park starts the
 * flow: when the value changes, CheckConnected tests for internet access and then either forces
 * LoadEvents or shows a modal no-connection page. LoadEvents fetches the park's events by name,
 * fills each event's display fields, groups the events by year and month into Events, and records
 * that a load happened. DetailCommand opens the detail page with the tapped item and the groups,
 * or with the park when no item is given.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Acr.UserDialogs;
using SQLite;
using calsato.Data.Models;
using calsato.Data.Models.Generic;
using calsato.Data.ViewModel.Base;
using calsato.Views.Misc;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Forms;
using Xamarin.Essentials;
using Plugin.Connectivity;

namespace calsato.Data.ViewModel
{
    /// <summary>
    /// View model for the event list of one park. It groups fetched events into EventGroup lists
    /// by month.
    /// </summary>
    public class EventListVM : ViewModelBase
    {
        #region Parameter
        private Parks                                _park;
        private ObservableCollection<EventGroup>     _events;
        private bool                                 _isConnected   = true;
        private bool                                 _isWaiting     = false;
        /// <summary>
        /// Set after a load completes. ApiLoader skips loading while this is set, unless the call
        /// is forced.
        /// </summary>
        private bool                                 _isEventsLoaded = false;
        private string                               _title         = null;
        /// <summary>
        /// Starts true. LoadEvents sets it false once at least one month group exists.
        /// </summary>
        private bool                                 _isEmpty       = true;
        #endregion

        #region getter
        string TAG { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        #endregion

        #region Setter
        public Parks  Park {
            get => _park;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                // A change of park triggers the connectivity check and, when online, a forced
                // reload. This only happens when RaisePropertyChanged reports a change.
                if (base.RaisePropertyChanged(ref _park, value))
                    CheckConnected();
            }
        }

        public ObservableCollection<EventGroup> Events {
            get => _events;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                RaisePropertyChanged(ref _events, value);
            }
        }

        public bool IsConnected {
            get => _isConnected;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                RaisePropertyChanged(ref _isConnected, value);
            }
        }

        public bool IsWaiting {
            get => _isWaiting;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                RaisePropertyChanged(ref _isWaiting, value);
            }
        }

        public string Title {
            get => _title;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                RaisePropertyChanged(ref _title, value);
            }
        }

        public bool IsEmpty {
            get => _isEmpty;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                RaisePropertyChanged(ref _isEmpty, value);
            }
        }
        #endregion

        #region Command
        public System.Windows.Input.ICommand BackCommand   { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        public System.Windows.Input.ICommand DetailCommand { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        #endregion

        #region Constructor
        [MethodImpl(MethodImplOptions.NoInlining)]
        public EventListVM() : base()
        {
            this.BackCommand   = new Command(() => Back());
            this.DetailCommand = new Command(async (obj) => await this.NextPage(obj));
        }
        #endregion

        #region Function
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Init()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Refresh()
        {
        }

        /// <summary>
        /// Loads the park's events, again only when forced.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ApiLoader(bool force)
        {
            if (force || !_isEventsLoaded)
                LoadEvents();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        async void CheckConnected()
        {
            // Only NetworkAccess.Internet counts as connected. Limited or local-only access shows
            // the no-connection page, and no load happens.
            if (Xamarin.Essentials.Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                IsConnected = true;                
                this.ApiLoader(true);
            }
            else
            {
                IsConnected = false;                

                await App.Current.MainPage.Navigation.PushModalAsync(new NoInternetConnection {
                    Title   = _park.Name,
                    Message = AppResource.ParkEvents + ": " + AppResource.InternetConnectionReqdViewEvents });
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public async void LoadEvents()
        {
            var progressDialog = UserDialogs.Instance.Progress(AppResource.Loading);
            progressDialog.Show();

            // LoadEvents requires _park to be set. A failed pull gives no events.
            var result = await App.GeneralRS.ParkEvents(_park.Name, new CancellationTokenSource());

            ObservableCollection<EventGroup> groups = new ObservableCollection<EventGroup>();
            // A null Data, or one that is not an EventList, gives no events, so Events becomes an
            // empty collection.
            foreach (var i in (result.Data as EventList)?.Events ?? new List<Event>())
            {
                var isNewMonth = true;
                // The feed's event gets what the list shows with it.
                var eventdate = i.Start.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                i.park_unit_id = _park.Id;
                i.tense        = DateTool.CalculatedTense(eventdate);
                // The time text uses the current culture's short time pattern, joined as "start -
                // end".
                i.time         = i.Start.ToString("t") + " - " + i.End.ToString("t");
                i.datestr      = DateTool.EventDate(eventdate, i.time);
                // This is a linear search for an existing group of the event's month. The
                // first match takes the event, then the loop breaks so it is added only once.
                foreach (var monthGroup in groups)
                    if (monthGroup != null && monthGroup.Year == i.Start.Year && monthGroup.Month == i.Start.Month)
                    {
                        monthGroup.Add(i);
                        isNewMonth = false;
                        break;
                    }
                // No matching group was found, so a new one is started for this month with the
                // screen's own park attached.
                if (isNewMonth) {
                    var newGroup = new EventGroup(i.Start.Year, i.Start.Month, new List<Event>()) {
                        ParkUnitId = _park.Id,
                        Park  = _park,
                    };

                    newGroup.Add(i);
                    // Groups keep the order in which months first appear in the feed, and no
                    // sorting happens. For example, events in March, April and then March give a
                    // March group of two followed by an April group of one.
                    groups.Add(newGroup);
                }
            }
            Events = groups;
            _isEventsLoaded = true;
            // IsEmpty changes only from true to false here. An empty result leaves it as it was.
            if (_events.Count > 0)
                this.IsEmpty = false;
            progressDialog.Hide();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private async void Back()
        {
            // Pops a pushed page from the navigation stack, not a modal one.
            await App.Current.MainPage.Navigation.PopAsync();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private async Task NextPage(object obj)
        {
            object[] data = null;
            // A tapped item sends 5 with the item and all the groups. No item sends 4 with the
            // park.
            if(obj != null)
                data = new object[]{ 5, obj, _events };
            else
                data = new object[]{ 4, _park };
            await App.Current.MainPage.Navigation.PushModalAsync(new Views.Menu.EventDetail(data));
        }
        #endregion
    }
}
