using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using calsato.Data.Models;
using calsato.Data.Models.Generic;
using calsato.Data.Repository;
using calsato.Data.Utility;
using calsato.Data.ViewModel;
using calsato.Utility;
using Flurl.Http;
using HtmlAgilityPack;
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
		public enum Methods { ParksList, Park, Passes, Notices, Events, ParkEvents, Messages }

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

		/// <summary>
		/// The events of the park with this name (EventList); nothing is stored.
		/// </summary>
		public Task<ResultValue> ParkEvents(string parkName, CancellationTokenSource cts)
		{
			return JsonPullWithCache(parkName, new FlurlRequest(UrlEventsPark.Replace("{parkname}", System.Uri.EscapeDataString(parkName))), cts, nameof(Methods.ParkEvents), JsonConvert.DeserializeObject<EventList>);
		}

		/// <summary>
		/// The current messages, stored in the notification table by id, so a message pulled
		/// again replaces its row.
		/// </summary>
		public async Task<ResultValue> Messages(CancellationTokenSource cts)
		{
			var result = await JsonPullWithCache(null, new FlurlRequest(UrlPullMessages), cts, nameof(Methods.Messages), JsonConvert.DeserializeObject<List<Notification>>);
			if (result.Data is List<Notification> list) Store(DBTable.NOTIFICATION, result, () => list.ForEach(n => NotificationRepo.SaveNotification(db, n)));
			return result;
		}

		/// <summary>
		/// An event's web page, parsed; null when it cannot be fetched.
		/// </summary>
		public async Task<HtmlDocument> EventDetailView(string url)
		{
			try
			{
				var doc = new HtmlDocument();
				doc.LoadHtml(await new FlurlRequest(url).GetStringAsync());
				return doc;
			}
			catch (System.Exception ex)
			{
				Logger.Warn(nameof(GeneralRS), "Event page {0} not read: {1}", url, ex.Message);
				return null;
			}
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
