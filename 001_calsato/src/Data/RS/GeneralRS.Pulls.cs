using System.Threading;
using System.Threading.Tasks;
using calsato.Data.Models;
using calsato.Data.Models.Generic;
using calsato.Data.Repository;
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
		public Task<ResultValue> ParksList(CancellationTokenSource cts)
		{
			return JsonPullWithCache(null, new FlurlRequest(UrlParksList), cts, nameof(Methods.ParksList), JsonConvert.DeserializeObject<ParksFile>);
		}

		public Task<ResultValue> Park(string parkTag, CancellationTokenSource cts)
		{
			return JsonPullWithCache(parkTag, new FlurlRequest(UrlPark.Replace("{urlTag}", parkTag)), cts, nameof(Methods.Park), JsonConvert.DeserializeObject<Parks>);
		}

		public Task<ResultValue> Passes(CancellationTokenSource cts)
		{
			return JsonPullWithCache(null, new FlurlRequest(UrlPasses), cts, nameof(Methods.Passes), JsonConvert.DeserializeObject<ParkPassFile>);
		}

		public Task<ResultValue> Notices(CancellationTokenSource cts)
		{
			return JsonPullWithCache(null, new FlurlRequest(UrlNotices), cts, nameof(Methods.Notices), JsonConvert.DeserializeObject<NoticesList>);
		}

		public Task<ResultValue> Events(CancellationTokenSource cts)
		{
			return JsonPullWithCache(null, new FlurlRequest(UrlEvents), cts, nameof(Methods.Events), JsonConvert.DeserializeObject<EventList>);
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
