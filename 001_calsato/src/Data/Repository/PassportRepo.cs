using NLog;
using SQLite;
using calsato.Data.Models;
using calsato.Data.ViewModel;
using Newtonsoft.Json;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace calsato.Data.Repository
{
    /// <summary>
    /// Clears every local Passport row, including rows not yet synced.
    /// </summary>
    public class PassportRepo
    {
        public static string TAG = "calsato.Data.Repository.PassportRepo.";
        private static object locker = new object();
        public static void DeletePassportAll(SQLiteConnection db)
        {
            lock (locker)
            {
                db.DeleteAll<Passport>();
            }
        }
    
        /// <summary>
        /// Signed out, the visits live only here, over the app's one connection; the methods
        /// answer like the web API (status code, JSON body, reason).
        /// </summary>
        public static void SavePassport(Passport item)
        {
            lock (locker)
            {
                App.Connection.InsertOrReplace(item);
            }
        }

        public Task<string> GetPassport(UserContext userContext)
        {
            return Task.FromResult(JsonConvert.SerializeObject(App.Connection.Table<Passport>().ToList()));
        }

        public Task<ResultValue> GetPassport(DateTime lastSync, UserContext userContext, CancellationTokenSource cts)
        {
            var changed = App.Connection.Table<Passport>().Where(p => p.UpdateDate == null || p.UpdateDate >= lastSync).ToList();
            return Task.FromResult(new ResultValue("200", JsonConvert.SerializeObject(changed), "OK"));
        }

        public Task<ResultValue> SavePassport(Passport item, UserContext userContext, CancellationTokenSource cts)
        {
            SavePassport(item);
            return Task.FromResult(new ResultValue("200", JsonConvert.SerializeObject(item), "OK"));
        }
    }
}
