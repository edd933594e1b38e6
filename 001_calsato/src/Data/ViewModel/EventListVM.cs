using System;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Acr.UserDialogs;
using SQLite;
using calsato.Data.Lib;
using calsato.Data.Lib.Api.Statewide.Erd;
using calsato.Data.Models;
using calsato.Data.Models.Generic;
using calsato.Data.ViewModel.Base;
using calsato.Languages;
using calsato.Resources.Maui.ViewModel;
using calsato.Resources.View.Dialog;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Forms;
using Xamarin.Essentials;
using Plugin.Connectivity;

namespace calsato.Data.ViewModel
{
    /// <summary>
    /// View model for the event list of one park. It groups fetched events into EventGroup lists
    /// keyed by park unit.
    /// </summary>
    public class EventListVM : ViewModelBase
    {
        #region Parameter
        private Parks                                _park;
        private ObservableCollection<EventGroup>     _events;
        private bool                                 _isConnected   = true;
        private bool                                 _isWaiting     = false;
        private bool                                 _isEventsLoaded = false;
        private string                               _title         = null;
        private bool                                 _isEmpty       = true;
        #endregion

        #region getter
        string TAG { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        #endregion

        #region Setter
        public Parks  Park {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                // The API load starts only when the park value actually changes. Assigning the
                // same park again does not reload.
                if (base.RaisePropertyChanged(ref _park, value))
                    base.ApiLoader(true);
            }
        }

        public ObservableCollection<EventGroup> Events {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                RaisePropertyChanged(ref _events, value);
            }
        }

        public bool IsConnected {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                RaisePropertyChanged(ref _isConnected, value);
            }
        }

        public bool IsWaiting {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                RaisePropertyChanged(ref _isWaiting, value);
            }
        }

        public string Title {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                RaisePropertyChanged(ref _title, value);
            }
        }

        public bool IsEmpty {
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

        [MethodImpl(MethodImplOptions.NoInlining)]
        async void CheckConnected()
        {
            // Only full internet access counts as online. Any other network state marks the page
            // offline and shows the notice dialog instead of loading.
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                IsConnected = true;                
                this.ApiLoader(true);
            }
            else
            {
                IsConnected = false;                

                // _park must already be set, because its name is read for the dialog title.
                await MopupCustomPresenter.PushPage(new IsNotConnectedDialog(
                    _park.name, 
                    Words.Events, 
                    Words.EventDataNotice));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public async void LoadEvents()
        {
            var UDialog = UserDialogs.Instance.Progress(Words.QueryingEvents);
            UDialog.Show();

            // LoadEvents requires _park to be set, and the progress dialog stays open if this
            // await throws.
            await ApiEvents.Instance.GetEventByUnitId(_park.unparkrecid, _park.unparkname);

            ObservableCollection<EventGroup> xyz = new ObservableCollection<EventGroup>();
            foreach (var i in ApiEvents.Instance.EventDataList)
            {
                var b = true;
                // This is a linear search for an existing group with the same unparkrecid. The
                // first match takes the event, then the loop breaks so it is added only once.
                foreach (var ii in xyz)
                    if (ii != null && ii.ParkUnitId.Equals(i.park.unparkrecid))
                    {
                        ii.Add(new Event
                        {
                            park_unit_id              = i.park.unparkid,
                            tense                     = Dater.calculatedTense(i.eventdate),
                            title                     = i.content,
                            datestr                   = Dater.EventDate(i.eventdate, i.time),
                            date                      = DateTime.TryParseExact(i.eventdate, "yyyy-MM-dd", null, System.Globalization.DateTimeStyles.None, out var t) ? t : DateTime.TryParse(i.eventdate, out t) ? t : Dater.MinDate(),
                            body                      = i.time,
                            time = i.time,
                            location_name = i.location
                        });
                        b = false;
                        break;
                    }
                // No matching group was found, so a new one is started for this unit id with the
                // screen's own park attached.
                if (b) {
                    var ev = new EventGroup {
                        ParkUnitId = i.park.unparkrecid,
                        Park  = _park,
                    };

                    ev.Add(new Event
                    {
                        park_unit_id              = i.park.unparkid,
                        tense                     = Dater.calculatedTense(i.eventdate),
                        title                     = i.content,
                        datestr                   = Dater.EventDate(i.eventdate, i.time),
                        date                      = DateTime.TryParseExact(i.eventdate, "yyyy-MM-dd", null, System.Globalization.DateTimeStyles.None, out var t) ? t : DateTime.TryParse(i.eventdate, out t) ? t : Dater.MinDate(),
                        body                      = i.time,
                        time = i.time,
                        location_name = i.location
                    });
                    xyz.Add(ev);
                }
            }
            Events = xyz;
            _isEventsLoaded = true;
            // IsEmpty starts true and is only ever set to false here. A later empty load does not
            // set it back.
            if (_events.Count > 0)
                this.IsEmpty = false;
            UDialog.Hide();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private async void Back()
        {
            await App.Current.MainPage.Navigation.PopAsync();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private async Task NextPage(object obj)
        {
            object[] data = null;
            // The leading number tells the detail page which payload follows: 5 carries the tapped
            // item and all groups, while 4 carries only the park.
            if(obj != null)
                data = new object[]{ 5, obj, _events };
            else
                data = new object[]{ 4, _park };
            await App.Current.MainPage.Navigation.PushAsync(new EventDetailPage(data));
        }
        #endregion
    }
}
