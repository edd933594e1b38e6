using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Acr.UserDialogs;
using SQLite;
using calsato.Data.Models;
using calsato.Data.ViewModel.Misc;
using calsato.Utility;
using calsato.Views.Passport;
using calsato.Views.Tabbed;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace calsato.Data.ViewModel
{
    /// <summary>
    /// What the passport's check-in pickers (PassportParkSelectVM, PassportDaySelectVM,
    /// PassportComboSelectVM) share: the park and day being checked in, the day chosen sent to the
    /// others as a MessagingCenter message on the Channel keys, the stored parks, the dialogs and
    /// the check-in's pages (ViewModelObj).
    /// </summary>
    public partial class CrossHelper
    {
        public static CrossHelper Current { get; } = new CrossHelper();

        /// <summary>
        /// The check-in in progress: its park, whether it was started from the park, whether the
        /// user came back to it, and its day.
        /// </summary>
        public static Parks CheckedinPark { get; set; }
        public static bool? CheckinFromPark { get; set; }
        public static bool? HasReturned { get; set; }
        public static DateTime CheckinDate { get; set; } = DateTime.Today;

        public static DateTime DateTimeNow => DateTime.Now;

        public CheckinPages ViewModelObj { get; } = new CheckinPages();
        public SQLiteConnection Database => App.Connection;
        public UserDialogs Dialogs => UserDialogs.Instance;

        /// <summary>
        /// A day chosen (DaySelectedSend), to the pickers showing the check-in's parks and day.
        /// </summary>
        public event Action<PassportDaySelectVM, DateTime> DaySelected;
        public event Action<object> SelectionMade;

        /// <summary>
        /// A park chosen on the check-in page, sent on Channel.PassportParkSelectVM.
        /// </summary>
        public event Action<PassportParkSelectVM, Parks> ParkSelected;

        private CrossHelper()
        {
            MessagingCenter.Subscribe<CrossHelper, DateTime>(this, Channel.PassportDaySelectVM, (sender, day) =>
            {
                DaySelected?.Invoke(null, day);
                SelectionMade?.Invoke(day);
            });
            MessagingCenter.Subscribe<PassportParkSelectVM, Parks>(this, Channel.PassportParkSelectVM, (sender, park) => ParkSelected?.Invoke(sender, park));
        }

        public void DaySelectedSend(DateTime day)
        {
            MessagingCenter.Send(this, Channel.PassportDaySelectVM, day);
        }

        #region The check-in's context

        /// <summary>
        /// The account checking in (App.UserContext); signed out an empty one.
        /// </summary>
        public static Task<UserContext> CreateUserContext()
        {
            return Task.FromResult(App.UserContext ?? new UserContext());
        }

        /// <summary>
        /// This install's id, made once and kept in the preferences.
        /// </summary>
        public static string GetUniqueID()
        {
            var id = Preferences.Get(nameof(GetUniqueID), null);
            if (id == null)
            {
                id = Guid.NewGuid().ToString();
                Preferences.Set(nameof(GetUniqueID), id);
            }
            return id;
        }

        public static int GetDayNumFromDate(DateTime date)
        {
            return date.DayOfYear;
        }

        public static bool IsDateToday(DateTime date)
        {
            return date.Date == DateTime.Today;
        }

        public static bool IsDateYesterday(DateTime date)
        {
            return date.Date == DateTime.Today.AddDays(-1);
        }

        #endregion

        #region Near me (NearMeUtil)

        public static Task<double[]> GetLocation()
        {
            return NearMeUtil.GetUserLocation2_0();
        }

        public static Task NearMeSetup(double[] position)
        {
            Settings.MyPosition = new Xamarin.Forms.Maps.Position(position[0], position[1]);
            return Task.CompletedTask;
        }

        /// <summary>
        /// The ids of the parks near the device, nearest first.
        /// </summary>
        public static async Task<List<string>> GetNearMe()
        {
            return (await NearMeUtil.GetParksNearMe()).Select(p => p.Id).ToList();
        }

        #endregion

        /// <summary>
        /// Where the check-in's pickers go, over the page shown (AppShell.Current).
        /// </summary>
        public class CheckinPages
        {
            static INavigation Navigation => AppShell.Current.Navigation;

            /// <summary>
            /// The check-in page (PassportParkSelect), in place of the picker shown.
            /// </summary>
            public async void GoToCheckin(string parkId)
            {
                await Navigation.PopModalAsync();
                await Navigation.PushModalAsync(new PassportParkSelect());
            }

            /// <summary>
            /// The checked-in park's detail.
            /// </summary>
            public async void GoToShowPark()
            {
                await TabMap.GotoDetail(CheckedinPark);
            }

            /// <summary>
            /// The day select's Continue: the day select closes and the check-in of the park goes
            /// on with the day chosen (PassportParkSelectVM's Continue).
            /// </summary>
            public async void GoToCheckinDetails(string parkId)
            {
                await Navigation.PopModalAsync();
                var park = Current.Database.GetParkByCode(parkId);
                var select = new PassportParkSelectVM { Parks = new ObservableCollection<Parks> { park } };
                select.SelectedPark = park.DisplayName;
                select.SelectedDay = CheckinDate;
                select.ContinueCommand.Execute(null);
            }

            /// <summary>
            /// Back from the combo picker (NoNetworkCheckinAlert).
            /// </summary>
            public async void GoToCombo()
            {
                await Navigation.PopModalAsync();
            }

            /// <summary>
            /// All the parks to check in to: the check-in page.
            /// </summary>
            public void GoToParkList()
            {
                Device.BeginInvokeOnMainThread(async () => await Navigation.PushModalAsync(new PassportParkSelect()));
            }

            /// <summary>
            /// The day select for the checked-in park, on the day (MM/dd/yyyy).
            /// </summary>
            public void GoToDaySelect(string day)
            {
                var item = new ParkSelectItem { Title = CheckedinPark.DisplayName, Item = CheckedinPark, SelectedDate = DateTime.ParseExact(day, "MM/dd/yyyy", null) };
                Device.BeginInvokeOnMainThread(async () => await Navigation.PushModalAsync(new FromSelectParkPopup(item)));
            }

            /// <summary>
            /// A park's detail in passport mode (TabMap.GotoDetail until the park detail takes a
            /// ParkDetailViewModel).
            /// </summary>
            public async void ShowParkDetails(Parks park, string day, bool passportMode)
            {
                await TabMap.GotoDetail(park);
            }
        }
    }

    /// <summary>
    /// The app's strings by key (AppResource).
    /// </summary>
    public static class HelperManager
    {
        public static string GetResourceString(string key)
        {
            return AppResource.ResourceManager.GetString(key, AppResource.Culture) ?? key;
        }
    }

    /// <summary>
    /// The app's image files by name.
    /// </summary>
    public static class AbstractAssetManager
    {
        public static ImageSource LoadFile(string name)
        {
            return ImageSource.FromFile(name + ".png");
        }
    }
}
