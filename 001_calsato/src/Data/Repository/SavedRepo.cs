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
