using NLog;
using SQLite;
using calsato.Data.Models;
using calsato.Data.ViewModel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Essentials;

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
                // A new visit (Id 0) is inserted, so it takes the next free id.
                if (item.Id == 0) App.Connection.Insert(item); else App.Connection.InsertOrReplace(item);
                WriteVisitFile(item.ParkName);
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

        public Task<ResultValue> DeletePassport(Passport item, UserContext userContext, CancellationTokenSource cts)
        {
            Delete(item);
            return Task.FromResult(new ResultValue("200", JsonConvert.SerializeObject(item), "OK"));
        }

        #region Visit files

        /// <summary>
        /// A park's visit file: {app data folder}/{park name}.txt, one JSON Passport a line. It
        /// holds the park's rows of the table, written again whenever one is saved.
        /// </summary>
        public static string VisitFile(string parkName)
        {
            return $"{FileSystem.AppDataDirectory}/{parkName}.txt";
        }

        /// <summary>
        /// The visits in a visit file; none when there is no file.
        /// </summary>
        public static List<Passport> GetPassport(string path)
        {
            if (!File.Exists(path)) return new List<Passport>();
            return File.ReadAllLines(path).Where(l => l.Trim().Length > 0).Select(JsonConvert.DeserializeObject<Passport>).ToList();
        }

        /// <summary>
        /// Deletes the visit's row; its visit file is left to the caller (the view models take
        /// the visit out of it themselves).
        /// </summary>
        public static Task Delete(Passport item)
        {
            lock (locker)
            {
                App.Connection.Delete<Passport>(item.Id);
            }
            return Task.CompletedTask;
        }

        /// <summary>
        /// The park's visit file from its rows; a park with none has no file.
        /// </summary>
        public static void WriteVisitFile(string parkName)
        {
            var path = VisitFile(parkName);
            var lines = App.Connection.Table<Passport>().Where(p => p.ParkName == parkName).ToList().Select(p => JsonConvert.SerializeObject(p)).ToList();
            if (lines.Count == 0) File.Delete(path);
            else File.WriteAllText(path, string.Join(Environment.NewLine, lines));
        }

        #endregion
    }
}
