using System.Threading;
using System.Threading.Tasks;
using calsato.Data.Models;
using calsato.Data.Models.Generic;
using calsato.Data.Repository;
using calsato.Data.Utility;
using calsato.Data.ViewModel;
using calsato.Utility;
using Flurl.Http;
using Newtonsoft.Json;
using SQLite;

namespace calsato.Data.RS
{
	/// <summary>
	/// The parks web API pulls and the app's own settings kept in the calsato table.
	/// </summary>
	public partial class GeneralRS : CommonRS
	{
		public static readonly string KEY_FIRST_RUN_COMPLETE = "FIRST_RUN_COMPLETE";
		public static readonly string KEY_APP_CRASHED = "APP_CRASHED";

		/// <summary>
		/// The API methods, named in error results.
		/// </summary>
		public enum Methods { ParksList, Park, Passes, Notices, Events }

		private readonly SQLiteConnection db;

		public GeneralRS(SQLiteConnection connection)
		{
			db = connection;
		}

		#region API pulls
		/// <summary>
		/// Each pull stores what it got in the local tables and records the table's sync date; a
		/// failed pull leaves the stored data as it was.
		/// </summary>
		public async Task<ResultValue> ParksList(CancellationTokenSource cts)
		{
			var result = await JsonPullWithCache(null, new FlurlRequest(UrlParksList), cts, nameof(Methods.ParksList), JsonConvert.DeserializeObject<ParksFile>);
			if (result.Data is ParksFile file) Store(DBTable.PARKS, result, () => ParksRepo.SaveParks(db, file.ParkData));
			return result;
		}

		public async Task<ResultValue> Park(string parkTag, CancellationTokenSource cts)
		{
			var result = await JsonPullWithCache(parkTag, new FlurlRequest(UrlPark.Replace("{urlTag}", parkTag)), cts, nameof(Methods.Park), JsonConvert.DeserializeObject<Parks>);
			if (result.Data is Parks park) ParksRepo.SaveParks(db, new[] { park });
			return result;
		}

		public async Task<ResultValue> Passes(CancellationTokenSource cts)
		{
			var result = await JsonPullWithCache(null, new FlurlRequest(UrlPasses), cts, nameof(Methods.Passes), JsonConvert.DeserializeObject<ParkPassFile>);
			if (result.Data is ParkPassFile file) Store(DBTable.PARK_PASSES, result, () => ParkPassRepo.SaveParkPasses(db, file.ParkPassData));
			return result;
		}

		public async Task<ResultValue> Notices(CancellationTokenSource cts)
		{
			var result = await JsonPullWithCache(null, new FlurlRequest(UrlNotices), cts, nameof(Methods.Notices), JsonConvert.DeserializeObject<NoticesList>);
			if (result.Data is NoticesList list) Store(DBTable.NOTICES, result, () => NoticesRepo.SaveNotices(db, list.Notices));
			return result;
		}

		public Task<ResultValue> Events(CancellationTokenSource cts)
		{
			return JsonPullWithCache(null, new FlurlRequest(UrlEvents), cts, nameof(Methods.Events), JsonConvert.DeserializeObject<EventList>);
		}

		private void Store(string table, ResultValue result, System.Action save)
		{
			save();
			SyncDateRepo.UpdateSyncDate(db, table, System.DateTime.UtcNow, result.status.ToString());
		}
		#endregion

		#region Settings
		public void LogAppFirstRunComplete()
		{
			CalsatoRepo.SetSetting(db, KEY_FIRST_RUN_COMPLETE, Constants.TRUE);
		}

		public Calsato HasFirstRunCompleted()
		{
			return CalsatoRepo.GetSetting(db, KEY_FIRST_RUN_COMPLETE);
		}

		public Calsato GetCrashed()
		{
			return CalsatoRepo.GetSetting(db, KEY_APP_CRASHED);
		}

		public void SetCrashed(string crashed)
		{
			CalsatoRepo.SetSetting(db, KEY_APP_CRASHED, crashed);
		}
		#endregion
	}
}
