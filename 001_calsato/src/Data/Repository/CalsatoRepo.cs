/*
 * Keeps the app's settings as Calsato rows looked up by key: reads go straight to Find, writes and
 * seeding share one lock, and SeedSettings fills in only the keys that are missing.
 */
using NLog;
using SQLite;
using calsato.Data.Models;

namespace calsato.Data.Repository
{
    /// <summary>
    /// Clears every Calsato row. The lock guards only this repository's callers.
    /// </summary>
    public static class CalsatoRepo
    {
        public static string TAG = "calsato.Data.Repository.CalsatoRepo.";
        private static object locker = new object();
        public static void DeleteCalsatoAll(SQLiteConnection db)
        {
            lock (locker)
            {
                db.DeleteAll<Calsato>();
            }
        }
    
        /// <summary>
        /// The app's key/value settings; a fresh install gets them from the settings data file
        /// (Data/settings.json) without overwriting stored values.
        /// </summary>
        public static Calsato GetSetting(SQLiteConnection db, string key)
        {
            // Null when the key has no row, e.g. before SeedSettings has run.
            return db.Find<Calsato>(key);
        }

        public static void SetSetting(SQLiteConnection db, string key, string value)
        {
            lock (locker)
            {
                // Replaces any value already stored under the key.
                db.InsertOrReplace(new Calsato { Key = key, Value = value });
            }
        }

        public static void SeedSettings(SQLiteConnection db)
        {
            // Reads the JSON dictionary embedded in the assembly; if that resource is missing, the
            // stream is null and the StreamReader constructor throws.
            using (var stream = typeof(CalsatoRepo).Assembly.GetManifestResourceStream("calsato.Data.settings.json"))
            using (var reader = new System.IO.StreamReader(stream))
            {
                var settings = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.Dictionary<string, string>>(reader.ReadToEnd());
                lock (locker)
                {
                    foreach (var setting in settings)
                    {
                        // Existing keys keep their values: a stored "30" stays when the file says
                        // "60".
                        if (db.Find<Calsato>(setting.Key) == null) db.Insert(new Calsato { Key = setting.Key, Value = setting.Value });
                    }
                }
            }
        }
    }
}
