using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Acr.UserDialogs;
using SQLite;
using calsato.Data.Models;
using calsato.Data.RS;
using calsato.Data.ViewModel.Base;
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

        /// <summary>
        /// The navigation hub (ViewModelLocator.Main), the parks web API and the local database.
        /// </summary>
        public MainViewModel ViewModelObj => ViewModelLocator.Main;
        public GeneralRS ApiRestClient => App.GeneralRS;
        public MainRepo Database => App.Repo;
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
            return NearMeUtil.GetUserLocation();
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

    }

    /// <summary>
    /// The app's strings by key (AppResource).
    /// </summary>
    public static class ResourceHelper
    {
        public static string GetResourceString(string key)
        {
            return AppResource.ResourceManager.GetString(key, AppResource.Culture) ?? key;
        }
    }

    /// <summary>
    /// The app's image files by name.
    /// </summary>
    public static class AssetManager
    {
        public static ImageSource LoadFile(string name)
        {
            return ImageSource.FromFile(name + ".png");
        }
    }
}
