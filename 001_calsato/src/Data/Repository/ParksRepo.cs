using NLog;
using SQLite;
using calsato.Data.Utility;
using System.Linq;
using System.Collections.Generic;
using calsato.Data.ViewModel;
using calsato.Data.Models;

namespace calsato.Data.Repository
{
    /// <summary>
    /// Clears every Parks row. The lock serialises only callers of this class.
    /// </summary>
    public static class ParksRepo
    {
        public static string TAG = "calsato.Data.Repository.ParksRepo.";
        private static object locker = new object();
        public static void DeleteParksAll(SQLiteConnection db)
        {
            lock (locker)
            {
                db.DeleteAll<Parks>();
            }
        }
    
        /// <summary>
        /// Stores parks from the web API with their fees, units, downloads, gallery and amenities.
        /// A park's children are replaced, so a second sync adds no rows; the park's local-only
        /// flags (downloaded, inactive, closed, saved, stored) are kept, and so is the on-device
        /// mark of a download whose url and checksum did not change.
        /// </summary>
        public static void SaveParks(SQLiteConnection db, IEnumerable<Parks> parks)
        {
            lock (db) // one save at a time on the shared connection: savepoints must not interleave
            {
                db.RunInTransaction(() =>
                {
                    foreach (var park in parks)
                    {
                        var stored = db.Find<Parks>(park.Id);
                        if (stored != null)
                        {
                            park.DownloadInit = stored.DownloadInit;
                            park.Inactive = stored.Inactive;
                            park.IsClosed = stored.IsClosed;
                            park.IsSaved = stored.IsSaved;
                            park.IsStored = stored.IsStored;
                        }
                        db.InsertOrReplace(park);
                        var onDevice = db.Table<Downloads>().Where(d => d.Park == park.Id && d.IsOnDevice != null).ToList();

                        foreach (var table in new[] { DBTable.FEES, DBTable.UNITS, DBTable.DOWNLOADS, DBTable.GALLERY, DBTable.REL_AMENITIES })
                        {
                            db.Execute("DELETE FROM " + table + " WHERE park = ?", park.Id);
                        }
                        foreach (var fee in park.Fees ?? new List<Fees>())
                        {
                            fee.Park = park.Id;
                            db.Insert(fee);
                        }
                        foreach (var unit in park.Units ?? new List<Units>())
                        {
                            unit.Park = park.Id;
                            db.Insert(unit);
                        }
                        foreach (var download in park.Downloads ?? new List<Downloads>())
                        {
                            download.Park = park.Id;
                            download.IsOnDevice = onDevice.FirstOrDefault(d => d.Url == download.Url && d.Checksum == download.Checksum)?.IsOnDevice;
                            db.Insert(download);
                        }
                        var gallery = park.Gallery;
                        foreach (var item in new[] { gallery?.VTours, gallery?.Images, gallery?.Videos }.Where(g => g != null).SelectMany(g => g))
                        {
                            item.Park = park.Id;
                            db.InsertOrReplace(item);
                        }
                        foreach (var amenity in park.Amenities ?? new List<string>())
                        {
                            db.Insert(new RelAmenities { Park = park.Id, Amenity = amenity });
                        }
                    }
                });
            }
        }
    }
}
