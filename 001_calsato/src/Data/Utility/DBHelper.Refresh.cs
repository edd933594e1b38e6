using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using calsato.Data.Models;
using calsato.Data.Models.Generic;
using calsato.Data.Repository;
using calsato.Utility;
using static calsato.Data.ViewModel.ResultValue;

namespace calsato.Data.Utility
{
	/// <summary>
	/// The local tables as the background refresh reads and writes them, over the app's one
	/// connection.
	/// </summary>
	public static partial class DBHelper
	{
		private static readonly AsyncLocal<int> transactionDepth = new AsyncLocal<int>();
		private static readonly AsyncLocal<bool> transactionBegun = new AsyncLocal<bool>();

		#region Save
		/// <summary>
		/// Stores rows from the web API: parks, notices and passes through their repositories
		/// (with their child rows), rows with a key by replacing, rows without a key unless the
		/// same row is already there. Returns the rows given, 0 for a kind the device does not
		/// keep, -1 when the save failed.
		/// </summary>
		public static int Save<T>(List<T> rows)
		{
			try
			{
				switch (rows)
				{
					case List<Parks> parks:
						ParksRepo.SaveParks(App.Connection, parks);
						return parks.Count;
					case List<Notices> notices:
						NoticesRepo.SaveNotices(App.Connection, notices);
						return notices.Count;
					case List<ParkPass> passes:
						ParkPassRepo.SaveParkPasses(App.Connection, passes);
						return passes.Count;
				}
				var map = App.Connection.GetMapping<T>();
				if (App.Connection.GetTableInfo(map.TableName).Count == 0) return 0;
				foreach (var row in rows)
				{
					if (map.PK != null)
					{
						App.Connection.InsertOrReplace(row);
					}
					else
					{
						var stored = App.Connection.ExecuteScalar<int>("SELECT COUNT(*) FROM \"" + map.TableName + "\" WHERE " + string.Join(" AND ", map.Columns.Select(c => "\"" + c.Name + "\" IS ?")), map.Columns.Select(c => c.GetValue(row)).ToArray());
						if (stored == 0) App.Connection.Insert(row);
					}
				}
				return rows.Count;
			}
			catch (Exception e)
			{
				Logger.Error(TAG, "Save {0}: {1}", typeof(T).Name, e.Message);
				return -1;
			}
		}

		public static int Save<T>(T row)
		{
			return Save(new List<T> { row });
		}

		/// <summary>
		/// Writes rows that are stored already (by their key); returns how many were, -1 when the
		/// update failed.
		/// </summary>
		public static int Update<T>(List<T> rows)
		{
			try
			{
				return rows.Sum(row => App.Connection.Update(row));
			}
			catch (Exception e)
			{
				Logger.Error(TAG, "Update {0}: {1}", typeof(T).Name, e.Message);
				return -1;
			}
		}

		public static int Update<T>(T row)
		{
			return Update(new List<T> { row });
		}

		/// <summary>
		/// Groups the writes of one flow of work; nested calls of the same flow join the outer one,
		/// and a flow that finds another one's transaction open writes into it.
		/// </summary>
		public static void StartTransaction()
		{
			if (transactionDepth.Value++ > 0) return;
			try
			{
				App.Connection.BeginTransaction();
				transactionBegun.Value = true;
			}
			catch (InvalidOperationException)
			{
				transactionBegun.Value = false;
			}
		}

		public static void CommitTransaction()
		{
			if (transactionDepth.Value == 0 || --transactionDepth.Value > 0 || !transactionBegun.Value) return;
			transactionBegun.Value = false;
			App.Connection.Commit();
		}

		public static void UpdateSyncDate(string table, DateTime date)
		{
			SyncDateRepo.UpdateSyncDate(App.Connection, table, date, Status.OK.ToString());
		}
		#endregion

		#region Parks
		/// <summary>
		/// Every stored park with its child rows.
		/// </summary>
		public static Task<List<Parks>> RetrieveAllParks()
		{
			var parks = App.Connection.Table<Parks>().ToList();
			parks.ForEach(LoadFiltered);
			return Task.FromResult(parks);
		}

		/// <summary>
		/// Fills a park's child rows from the local tables: fees, units, downloads (and the maps
		/// among them), gallery, amenities, activities and the notices that name it.
		/// </summary>
		public static void LoadFiltered(Parks park)
		{
			var db = App.Connection;
			park.Fees = db.Table<Fees>().Where(x => x.Park == park.Id).ToList();
			park.Units = db.Table<Units>().Where(x => x.Park == park.Id).ToList();
			park.Downloads = db.Table<Downloads>().Where(x => x.Park == park.Id).ToList();
			park.Maps = park.Downloads.Where(DownloadsUtil.IsMap).ToList();
			var gallery = db.Table<Gallery>().Where(x => x.Park == park.Id).ToList();
			park.Gallery = new GalleryJson
			{
				VTours = gallery.Where(x => x.Type == Gallery.TYPE_VTOUR).ToList(),
				Images = gallery.Where(x => x.Type == Gallery.TYPE_IMAGE).ToList(),
				Videos = gallery.Where(x => x.Type == Gallery.TYPE_VIDEO).ToList()
			};
			park.Amenities = db.Table<RelAmenities>().Where(x => x.Park == park.Id).ToList().Select(x => x.Amenity).ToList();
			park.SubFeatures = db.Table<SubFeature>().Where(x => x.ParkId == park.Id).ToList();
			park.Parks_Notices = db.Query<Notices>("SELECT * FROM notices WHERE uuid IN (SELECT notice FROM rel_notices WHERE park = ? COLLATE NOCASE OR park = ? COLLATE NOCASE)", park.Id, park.Name);
			park.Events = park.Events ?? new List<Event>();
		}

		/// <summary>
		/// Takes a download's local state (whether it is on the device) from its stored row.
		/// </summary>
		public static void LoadFiltered(Downloads download)
		{
			var stored = App.Connection.Table<Downloads>().Where(x => x.Park == download.Park && x.Url == download.Url).FirstOrDefault();
			download.IsOnDevice = stored?.IsOnDevice;
		}

		public static Task<List<Gallery>> GetParkImages(string parkId)
		{
			return Task.FromResult(App.Connection.Table<Gallery>().Where(x => x.Park == parkId && x.Type == Gallery.TYPE_IMAGE).ToList());
		}
		#endregion

		#region Notices
		/// <summary>
		/// The stored notices, the most recently changed first; at most limit of them.
		/// </summary>
		public static Task<List<Notices>> GetCNoticeRecentList(int limit)
		{
			return Task.FromResult(App.Connection.Table<Notices>().OrderByDescending(x => x.Modified).ThenBy(x => x.Uuid).Take(limit).ToList());
		}
		#endregion
	}
}
