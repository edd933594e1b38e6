using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using SQLite;
using calsato.Data.Models;

namespace calsato.Data.ViewModel
{
    /// <summary>
    /// The park list's and map's data: the local parks table over App.Connection, narrowed by the
    /// checked filters, and one park's details from the web API.
    /// </summary>
    public static class DataService
    {
        /// <summary>
        /// The app's one database connection.
        /// </summary>
        public static SQLiteConnection DbConn => App.Connection;

        /// <summary>
        /// The parks shown last, with their amenities; set by the list and the map.
        /// </summary>
        public static ParkSet FilteredData { get; } = new ParkSet();

        /// <summary>
        /// The stored parks with their amenities; while filters are checked, only the parks that
        /// match them (App.FilteredParkIds).
        /// </summary>
        public static IEnumerable<Parks> Parks
        {
            get
            {
                var parks = DbConn.Table<Parks>().ToList();
                var amenities = DbConn.Table<RelAmenities>().ToList().ToLookup(a => a.Park, a => a.Amenity);
                parks.ForEach(p => p.Amenities = amenities[p.Id].ToList());
                var filtered = App.FilteredParkIds != null
                    && App.SwitchFilters1.Concat(App.SwitchFilters2).Concat(App.CheckboxFilters).Any(f => f.IsChecked);
                return filtered ? parks.Where(p => App.FilteredParkIds.Contains(p.Id)).ToList() : parks;
            }
        }

        /// <summary>
        /// Fetches the parks from the web API when none are stored yet (the first start).
        /// </summary>
        public static async Task LoadParksAsync()
        {
            if (DbConn.Table<Parks>().Count() == 0)
            {
                await App.GeneralSync.SyncAll(new CancellationTokenSource());
            }
        }

        /// <summary>
        /// Brings the park's details up to date from the web API (stored in the local tables).
        /// </summary>
        public static Task GetParkDetails(Parks park)
        {
            return App.GeneralRS.AdapterPark(park.Tag, new CancellationTokenSource());
        }

        /// <summary>
        /// The same for the park with this id; nothing happens for an id no stored park has.
        /// </summary>
        public static Task GetParkDetails(string parkId)
        {
            var park = DbConn.Find<Parks>(parkId);
            return park == null ? Task.CompletedTask : GetParkDetails(park);
        }

        /// <summary>
        /// Looks up where the park's media is (its images in the gallery) and keeps the result: a
        /// ParkParams row, with an empty Link when there is none, and a Media row per image.
        /// </summary>
        public static Task GetMediaLocation(Parks park)
        {
            var images = DbConn.Table<Gallery>().Where(g => g.Park == park.Id && g.Type == Gallery.TYPE_IMAGE).ToList();
            DbConn.InsertOrReplace(new ParkParams { ParkId = park.Id, Link = images.FirstOrDefault()?.Url ?? "" });
            foreach (var image in images)
            {
                DbConn.Insert(new Media { ParkId = park.Id, Link = image.Url, Template = image.Type });
            }
            return Task.CompletedTask;
        }

        /// <summary>
        /// Query on the app's connection, for callers that await it.
        /// </summary>
        public static Task<List<T>> QueryAsync<T>(this SQLiteConnection db, string query, params object[] args) where T : new()
        {
            return Task.FromResult(db.Query<T>(query, args));
        }

        /// <summary>
        /// Execute on the app's connection, for callers that await it.
        /// </summary>
        public static Task<int> ExecuteAsync(this SQLiteConnection db, string query, params object[] args)
        {
            return Task.FromResult(db.Execute(query, args));
        }

        /// <summary>
        /// The stored park with the code (its id); null when there is none.
        /// </summary>
        public static Parks GetParkByCode(this SQLiteConnection db, string code)
        {
            return db.Find<Parks>(code);
        }

        public class ParkSet
        {
            public List<Parks> Parks { get; set; }
        }
    }
}
