using NLog;
using SQLite;
using calsato.Data.Models;
using calsato.Data.ViewModel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace calsato.Data.Repository
{
    /// <summary>
    /// Clears every local Saved row, including rows not yet synced.
    /// </summary>
    public class SavedRepo
    {
        public static string TAG = "calsato.Data.Repository.SavedRepo.";
        private static object locker = new object();
        public static void DeleteSavedAll(SQLiteConnection db)
        {
            lock (locker)
            {
                db.DeleteAll<Saved>();
            }
        }
    
        /// <summary>
        /// Signed out, the saved parks live only here, over the app's one connection; the methods
        /// answer like the web API (status code, JSON body, reason).
        /// </summary>
        public static void SaveSaved(Saved item)
        {
            lock (locker)
            {
                App.Connection.InsertOrReplace(item);
            }
        }

        public Task<string> GetSaved(UserContext userContext)
        {
            return Task.FromResult(JsonConvert.SerializeObject(App.Connection.Table<Saved>().ToList()));
        }

        public Task<ResultValue> GetSaved(DateTime lastSync, UserContext userContext, CancellationTokenSource cts)
        {
            var changed = App.Connection.Table<Saved>().Where(p => p.UpdateDate == null || p.UpdateDate >= lastSync).ToList();
            return Task.FromResult(new ResultValue("200", JsonConvert.SerializeObject(changed), "OK"));
        }

        public Task<ResultValue> SaveSaved(Saved item, UserContext userContext, CancellationTokenSource cts)
        {
            SaveSaved(item);
            return Task.FromResult(new ResultValue("200", JsonConvert.SerializeObject(item), "OK"));
        }

        /// <summary>
        /// The account whose saved parks are shown: the signed-in one's email, null while signed
        /// out (the rows kept without an account).
        /// </summary>
        private static string User => App.UserContext?.DisplayableId;

        /// <summary>
        /// The park saved once for whoever uses the app: a park already saved keeps its row. True
        /// when a row was added.
        /// </summary>
        public Task<bool> SaveParkAsync(Parks park)
        {
            lock (locker)
            {
                if (GetSavedBy(park.Name) != null) return Task.FromResult(false);
                App.Connection.Insert(new Saved(User, park.Name));
            }
            return Task.FromResult(true);
        }

        /// <summary>
        /// Removes the rows of this park name for whoever uses the app; the number removed.
        /// </summary>
        public Task<int> DeleteSavedByAsync(string parkName)
        {
            var user = User;
            lock (locker)
            {
                return Task.FromResult(App.Connection.Table<Saved>().Delete(s => s.ParkName == parkName && s.UserEmail == user));
            }
        }

        /// <summary>
        /// The row of this park name for whoever uses the app, or null.
        /// </summary>
        public Saved GetSavedBy(string parkName)
        {
            var user = User;
            return App.Connection.Table<Saved>().Where(s => s.ParkName == parkName && s.UserEmail == user).FirstOrDefault();
        }

        /// <summary>
        /// The saved parks of whoever uses the app, as the parks table holds them, in the order
        /// they were saved.
        /// </summary>
        public List<Parks> GetSavedParks()
        {
            var user = User;
            var parks = App.Connection.Table<Parks>().ToList();
            return App.Connection.Table<Saved>().Where(s => s.UserEmail == user).OrderBy(s => s.Id).ToList()
                .Select(s => parks.FirstOrDefault(p => p.Name == s.ParkName)).Where(p => p != null).ToList();
        }

        /// <summary>
        /// Stores the rows the web API listed: a deleted one is removed, the others are kept as
        /// synced under their server id. A local row of another park or account under that id
        /// (e.g. saved signed out) moves to a free id first.
        /// </summary>
        public static void StoreSaved(IEnumerable<Saved> items)
        {
            lock (locker)
            {
                foreach (var item in items)
                {
                    var local = App.Connection.Find<Saved>(item.Id);
                    if (local != null && (local.ParkName != item.ParkName || local.UserEmail != item.UserEmail))
                    {
                        local.Id = 0;
                        App.Connection.Insert(local);
                    }
                    if (item.Deleted == true)
                    {
                        App.Connection.Delete<Saved>(item.Id);
                        continue;
                    }
                    item.SyncStatus = "synced";
                    App.Connection.InsertOrReplace(item);
                }
            }
        }

        /// <summary>
        /// The saved parks with where their image is (the park's image as the full one).
        /// </summary>
        public static Task<List<Saved>> GetAllSavedAssetLocations()
        {
            var saved = App.Connection.Table<Saved>().Where(s => s.Deleted != true).ToList();
            foreach (var item in saved)
            {
                item.FullLocation = App.Connection.Table<Parks>().FirstOrDefault(p => p.Name == item.ParkName)?.ImageUrl;
            }
            return Task.FromResult(saved);
        }
    }
}
