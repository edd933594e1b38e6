using System;
using Xamarin.Forms;
using SQLite;

using calsato.Data;
using System.Diagnostics;
using calsato.Data.Models;
using Xamarin.Essentials;
using calsato.Services;

namespace calsato.Data
{
    /// <summary>
    /// Thin wrapper that forwards each call to the shared NorlaRixDatabase.Database instance.
    /// </summary>
    public class MainRepo
    {
        /// <summary>
        /// These statics are declared here, but every method in this class goes through
        /// NorlaRixDatabase.Database instead.
        /// </summary>
        static SQLiteConnection db;
        static object locker = new object();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MainRepo()
        {
        }

        #region Delete

        /// <summary>
        /// Exceptions from this call propagate to the caller, unlike the downloaded, downloads and
        /// amenity-relation deletes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void DeleteAmenitiesAll()
        {
            NorlaRixDatabase.Database.DeleteAmenitiesAll();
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
                NorlaRixDatabase.Database.DeleteDownloadedAll();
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
                NorlaRixDatabase.Database.DeleteDownloadsAll();
            }
            catch (SQLite.SQLiteException e)
            {
                Debug.WriteLine("Delete table downloads error: " + e.Message);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void DeleteFavoritesAll()
        {
            NorlaRixDatabase.Database.DeleteFavoritesAll();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void DeleteFeesAll()
        {
            NorlaRixDatabase.Database.DeleteFeesAll();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void DeleteGalleryAll()
        {
            NorlaRixDatabase.Database.DeleteGalleryAll();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void DeleteNoticesAll()
        {
            NorlaRixDatabase.Database.DeleteNoticesAll();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void DeleteParksAll()
        {
            NorlaRixDatabase.Database.DeleteParksAll();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void DeleteParkPassAll()
        {
            NorlaRixDatabase.Database.DeleteParkPassAll();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void DeletePassportAll()
        {
            NorlaRixDatabase.Database.DeletePassportAll();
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
                NorlaRixDatabase.Database.DeleteRelAmenitiesAll();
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
            NorlaRixDatabase.Database.DeleteRelNoticesAll();
        }

        /// <summary>
        /// The only write in this class; it sits in the Delete region but stores a single
        /// notification.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SaveNotification(Notification note)
        {
            NorlaRixDatabase.Database.SaveNotification(note);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void DeleteNotificationsAll()
        {
            NorlaRixDatabase.Database.DeleteNotificationsAll();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void DeleteResourcesAll()
        {
            NorlaRixDatabase.Database.DeleteResourcesAll();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void DeleteSavedAll()
        {
            NorlaRixDatabase.Database.DeleteSavedAll();
        }

        /// <summary>
        /// Records per table when it was last synced and with what status.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void UpdateSyncDate(string tableName, DateTime syncDate, string status)
        {
            NorlaRixDatabase.Database.UpdateSyncDate(tableName, syncDate, status);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void DeleteCalsatoAll()
        {
            NorlaRixDatabase.Database.DeleteCalsatoAll();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void DeleteUnitsAll()
        {
            NorlaRixDatabase.Database.DeleteUnitsAll();
        }

        #endregion
    }

}
