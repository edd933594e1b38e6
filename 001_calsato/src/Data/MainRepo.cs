using System;
using Xamarin.Forms;
using SQLite;

using calsato.Data;
using System.Diagnostics;
using calsato.Data.Models;
using calsato.Data.ViewModel;
using Xamarin.Essentials;
using calsato.Data.AppModels;
using calsato.Data.Repository;
using calsato.Utility;
using System.Threading.Tasks;

namespace calsato.Data
{
    /// <summary>
    /// Thin wrapper that forwards each call to the static repositories over the app's one
    /// connection.
    /// </summary>
    public class MainRepo
    {
        /// <summary>
        /// The app's one connection, handed to every repository call.
        /// </summary>
        static SQLiteConnection db;
        static object locker = new object();

        public static readonly string KEY_LAST_USED = "LAST_USED";
        public static readonly string KEY_LAST_REFRESH = "LAST_REFRESH";

        /// <summary>
        /// The environment the app works against (Env.LOCAL, DEV, BETA or PROD).
        /// </summary>
        public int WorkingEnv { get => Env.CURRENT_ENV; set => Env.CURRENT_ENV = value; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MainRepo(SQLiteConnection connection)
        {
            db = connection;
            CalsatoRepo.SeedSettings(db);
        }

        #region Account

        /// <summary>
        /// The stored account with this id, or null.
        /// </summary>
        public UserContext GetUserContext(int id)
        {
            return db.Find<Account>(id);
        }

        /// <summary>
        /// Keeps a signed-in account as the selected one: an Account row, its id in the
        /// SELECTED_ACCOUNT preference and App.UserContext. Null (sign-out) forgets the selected
        /// account. LoginJson gets the username and no hidden categories, as the next start reads.
        /// </summary>
        public void SetUserContext(UserContext userContext)
        {
            String selected = Preferences.Get(Constants.SELECTED_ACCOUNT, null);
            if (selected != null) db.Delete<Account>(Convert.ToInt32(selected));
            Preferences.Remove(Constants.SELECTED_ACCOUNT);
            Account account = null;
            if (userContext != null)
            {
                account = new Account
                {
                    Username = userContext.DisplayableId,
                    DisplayableId = userContext.DisplayableId,
                    IdToken = userContext.IdToken,
                    LoginJson = Newtonsoft.Json.JsonConvert.SerializeObject(new { username = userContext.DisplayableId, todoItems = new { } })
                };
                db.Insert(account);
                Preferences.Set(Constants.SELECTED_ACCOUNT, account.Id.ToString());
            }
            App.UserContext = account;
            SendUserContextChange();
        }

        public void SaveLastUsedTracking(DateTime lastUsed)
        {
            CalsatoRepo.SetSetting(db, KEY_LAST_USED, lastUsed.ToString("o"));
        }

        /// <summary>
        /// When the parks data was last refreshed (UTC); DateTime.MinValue before the first time.
        /// </summary>
        public Task<DateTime> GetLastRefresh()
        {
            var stored = CalsatoRepo.GetSetting(db, KEY_LAST_REFRESH)?.Value;
            return Task.FromResult(stored == null ? DateTime.MinValue : DateTime.Parse(stored, null, System.Globalization.DateTimeStyles.RoundtripKind));
        }

        public Task UpdateLastRefresh(DateTime refresh)
        {
            CalsatoRepo.SetSetting(db, KEY_LAST_REFRESH, refresh.ToString("o"));
            return Task.CompletedTask;
        }

        /// <summary>
        /// Visits kept while signed out belong to no account; once one is signed in they become
        /// its visits, marked changed so that the next passport sync sends them.
        /// </summary>
        public Task AddOrphanPassports()
        {
            var user = App.UserContext?.DisplayableId ?? App.UserContext?.Username;
            if (user == null) return Task.CompletedTask;
            foreach (var orphan in db.Table<Passport>().Where(p => p.UserEmail == null).ToList())
            {
                orphan.UserEmail = user;
                orphan.Modified = true;
                PassportRepo.SavePassport(orphan);
            }
            return Task.CompletedTask;
        }

        /// <summary>
        /// Tells analytics which account now uses the app (none when signed out).
        /// </summary>
        public Task SendUserContextChange()
        {
            Logger.SetUserId(App.UserContext?.Username);
            return Task.CompletedTask;
        }

        #endregion

        #region Delete

        /// <summary>
        /// Exceptions from this call propagate to the caller, unlike the downloaded, downloads and
        /// amenity-relation deletes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void DeleteAmenitiesAll()
        {
            AmenitiesRepo.DeleteAmenitiesAll(db);
        }
        /// <summary>
        /// SQLite errors are written to debug output and swallowed, so the caller cannot tell
        /// whether the table was cleared.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void DeleteDownloadedAll()
        {
            try
            {
                DownloadedRepo.DeleteDownloadedAll(db);
            }
            catch (SQLite.SQLiteException e)
            {
                Debug.WriteLine("Delete table downloaded error: " + e.Message);
            }
        }
        /// <summary>
        /// SQLite errors are swallowed here the same way; other exception types still propagate.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void DeleteDownloadsAll()
        {
            try
            {
                DownloadsRepo.DeleteDownloadsAll(db);
            }
            catch (SQLite.SQLiteException e)
            {
                Debug.WriteLine("Delete table downloads error: " + e.Message);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void DeleteFavoritesAll()
        {
            FavoritesRepo.DeleteFavoritesAll(db);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void DeleteFeesAll()
        {
            FeesRepo.DeleteFeesAll(db);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void DeleteGalleryAll()
        {
            GalleryRepo.DeleteGalleryAll(db);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void DeleteNoticesAll()
        {
            NoticesRepo.DeleteNoticesAll(db);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void DeleteParksAll()
        {
            ParksRepo.DeleteParksAll(db);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void DeleteParkPassAll()
        {
            ParkPassRepo.DeleteParkPassAll(db);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void DeletePassportAll()
        {
            PassportRepo.DeletePassportAll(db);
        }

        /// <summary>
        /// Clearing the amenity junction table is also best effort; SQLite failures are only
        /// logged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void DeleteRelAmenitiesAll()
        {
            try
            {
                RelAmenitiesRepo.DeleteRelAmenitiesAll(db);
            }
            catch (SQLiteException e)
            {
                Debug.WriteLine("Delete table relation junction amenities error: " + e.Message);
            }
        }

        /// <summary>
        /// Notice relations are cleared with no catch, so a failure here propagates to the caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void DeleteRelNoticesAll()
        {
            RelNoticesRepo.DeleteRelNoticesAll(db);
        }

        /// <summary>
        /// The only write in this class; it sits in the Delete region but stores a single
        /// notification.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SaveNotification(Notification note)
        {
            NotificationRepo.SaveNotification(db, note);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void DeleteNotificationsAll()
        {
            NotificationRepo.DeleteNotificationsAll(db);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void DeleteResourcesAll()
        {
            ResourcesRepo.DeleteResourcesAll(db);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void DeleteSavedAll()
        {
            SavedRepo.DeleteSavedAll(db);
        }

        /// <summary>
        /// Records per table when it was last synced and with what status.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void UpdateSyncDate(string tableName, DateTime syncDate, string status)
        {
            SyncDateRepo.UpdateSyncDate(db, tableName, syncDate, status);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void DeleteCalsatoAll()
        {
            CalsatoRepo.DeleteCalsatoAll(db);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void DeleteUnitsAll()
        {
            UnitsRepo.DeleteUnitsAll(db);
        }

        #endregion

        #region Gallery

        /// <summary>
        /// The stored park with this code (its id).
        /// </summary>
        public Parks GetParkByCode(string code)
        {
            return db.GetParkByCode(code);
        }

        /// <summary>
        /// The images the Discover pages show of the parks. The app keeps none (no Discover data
        /// comes from the web API), so the park galleries show the web API's images.
        /// </summary>
        public System.Collections.Generic.List<Discover.Gallery> GetDiscoverGalleryList()
        {
            return new System.Collections.Generic.List<Discover.Gallery>();
        }

        #endregion
    }

}
