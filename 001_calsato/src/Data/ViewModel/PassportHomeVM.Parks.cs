using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using calsato.Data.Models;
using calsato.Utility;
using Xamarin.Essentials;

namespace calsato.Data.ViewModel
{
    public partial class PassportHomeVM
    {
        public string PageTitle { get; set; }

        /// <summary>
        /// The parks with recorded visits, by name. Signed in, the web API's visits are merged
        /// into the passport table first (PassportUtil.SyncPassportAsync); signed out the table is
        /// the passport. The list is refilled in place and the unnotified properties are raised.
        /// </summary>
        async Task GetParks()
        {
            await PassportUtil.SyncPassportAsync(App.UserContext);
            var visited = App.Connection.Table<Passport>().ToList().Select(p => p.ParkName).Distinct().ToList();
            _parksDb = App.Connection.Table<Parks>().ToList().Where(p => visited.Contains(p.Name)).OrderBy(p => p.Name).ToList();
            if (Parks == null) Parks = new ObservableCollection<Parks>();
            Parks.Clear();
            foreach (var park in _parksDb)
            {
                Parks.Add(park);
            }
            IsEmpty = Parks.Count == 0;
            OnPropertyChanged(nameof(Parks));
            OnPropertyChanged(nameof(IsEmpty));
            OnPropertyChanged(nameof(IsLoggedIn));
        }

        /// <summary>
        /// Asks for the location permission when it is not granted yet; a check-in needs it.
        /// </summary>
        async Task GetLocationPermission()
        {
            var status = await Permissions.CheckStatusAsync<Permissions.LocationWhenInUse>();
            if (status != PermissionStatus.Granted)
            {
                status = await Permissions.RequestAsync<Permissions.LocationWhenInUse>();
            }
            _locationEnabled = status == PermissionStatus.Granted;
        }
    }
}
