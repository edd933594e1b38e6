using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Acr.UserDialogs;
using calsato.Data.Common;
using calsato.Data.Models;
using calsato.Data.Models.Generic;
using calsato.Data.RS;
using calsato.Data.ViewModel;
using calsato.Utility;
using Flurl.Http;
using Newtonsoft.Json;

namespace calsato.Data.API
{
	/// <summary>
	/// The parks web API as the refresh utilities call it (ParksUtil, ParkPassUtil, NoticesUtil,
	/// SyncUtil, RestUtil): every Get pulls through GeneralRS (CommonRS.JsonPullWithCache) and
	/// keeps what it got in the lists below until the next pull; storing it is the caller's job.
	/// A failed pull leaves a list empty (NoticeIds null).
	/// </summary>
	public static class APIHelper
	{
		public static string TAG = nameof(APIHelper);

		/// <summary>
		/// The path of the web API's settings for the app (and of its SERVER_STATUS).
		/// </summary>
		public const string FIELD_SYSTEM_SETTINGS = "settings";

		public static string UrlSystemSettings => (FIELD_SYSTEM_SETTINGS + "/").ToApiUrl();
		public static string UrlParkIds => "parks/ids/".ToApiUrl();
		public static string UrlNoticeIds => "notices/ids/".ToApiUrl();

		/// <summary>
		/// A client on the web API's base address.
		/// </summary>
		public static IFlurlClient ApiClient => new FlurlClient(Config.BaseUrl);

		#region Last pulls
		/// <summary>
		/// The parks of the last GetParks: pulled with the list, or one by one by id.
		/// </summary>
		public static List<Parks> Parks = new List<Parks>();
		public static List<Parks> ParksById = new List<Parks>();

		/// <summary>
		/// The child rows of the last GetParks' parks, and their schedules by park id.
		/// </summary>
		public static List<Downloads> Downloads = new List<Downloads>();
		public static List<Gallery> Gallery = new List<Gallery>();
		public static List<Units> ParksUnits = new List<Units>();
		public static List<RelAmenities> ThingsToDos = new List<RelAmenities>();
		public static List<RelNotices> Parks_Notices = new List<RelNotices>();
		public static List<Event> Events = new List<Event>();
		public static Dictionary<string, string> Seasons = new Dictionary<string, string>();

		/// <summary>
		/// The map downloads of the last GetMaps, and the activities and their images of the
		/// last GetSubfeatures.
		/// </summary>
		public static List<Downloads> Maps = new List<Downloads>();
		public static List<SubFeature> SubFeatures = new List<SubFeature>();
		public static List<NatureImage> NatureImages = new List<NatureImage>();

		public static List<ParkPass> PassesSet = new List<ParkPass>();
		public static List<string> NoticeIds;
		public static List<Notices> CNoticeSet = new List<Notices>();
		#endregion

		private static Task<ResultValue> Pull(string url, Func<string, object> deserialize, string methodName)
		{
			return App.GeneralRS.JsonPullWithCache(null, new FlurlRequest(url), new CancellationTokenSource(), methodName, deserialize);
		}

		private static async Task<Parks> PullPark(Parks park)
		{
			return await PullPark(park.Tag ?? park.Id);
		}

		private static async Task<Parks> PullPark(string tagOrId)
		{
			return (await Pull(GeneralRS.UrlPark.Replace("{urlTag}", Uri.EscapeDataString(tagOrId)), JsonConvert.DeserializeObject<Parks>, nameof(GeneralRS.Methods.Park))).Data as Parks;
		}

		#region Parks
		/// <summary>
		/// Val is the number of parks the web API holds; -1 when it did not answer.
		/// </summary>
		public static async Task<ResultValue> GetParkCountAndCheckSyncDate()
		{
			var ids = await GetParkIdsAndCheckSyncDate();
			return ids == null ? new ResultValue { Val = -1 } : new ResultValue { Val = ids.Count, Success = true };
		}

		public static async Task<AIds> GetParkIdsAndCheckSyncDate()
		{
			return (await Pull(UrlParkIds, JsonConvert.DeserializeObject<AIds>, nameof(GetParkIdsAndCheckSyncDate))).Data as AIds;
		}

		/// <summary>
		/// All parks (parkIds null) or the parks with these ids; while the app is running the pull
		/// shows the loading dialog.
		/// </summary>
		public static async Task GetParks(bool isAppRunning, List<string> parkIds)
		{
			if (isAppRunning) UserDialogs.Instance.ShowLoading("Loading parks...");
			try
			{
				Parks = parkIds == null ? await GetParkList() : new List<Parks>();
				ParksById = new List<Parks>();
				foreach (var id in parkIds ?? new List<string>())
				{
					var park = await PullPark(id);
					if (park != null) ParksById.Add(park);
				}
				var pulled = Parks.Concat(ParksById).ToList();
				Downloads = pulled.SelectMany(p => p.Downloads ?? new List<Downloads>()).ToList();
				Gallery = pulled.SelectMany(p => new[] { p.Gallery?.VTours, p.Gallery?.Images, p.Gallery?.Videos }).Where(g => g != null).SelectMany(g => g).ToList();
				ParksUnits = pulled.SelectMany(p => p.Units ?? new List<Units>()).ToList();
				ThingsToDos = pulled.SelectMany(p => (p.Amenities ?? new List<string>()).Select(a => new RelAmenities { Park = p.Id, Amenity = a })).ToList();
				var ids = pulled.Select(p => p.Id).ToList();
				Parks_Notices = App.Connection.Table<RelNotices>().ToList().Where(n => ids.Contains(n.Park)).ToList();
				Events = pulled.SelectMany(p => p.Events ?? new List<Event>()).ToList();
				Seasons = pulled.GroupBy(p => p.Id).ToDictionary(g => g.Key, g => g.First().Schedule);
			}
			finally
			{
				if (isAppRunning) UserDialogs.Instance.HideLoading();
			}
		}

		/// <summary>
		/// The list of all parks, as the web API has them now (nothing is stored).
		/// </summary>
		public static async Task<List<Parks>> GetParkList()
		{
			var result = await Pull(GeneralRS.UrlParksList, JsonConvert.DeserializeObject<ParksFile>, nameof(GeneralRS.Methods.ParksList));
			return (result.Data as ParksFile)?.ParkData ?? new List<Parks>();
		}

		public static async Task<SystemSettings> GetSystemSettings()
		{
			return (await Pull(UrlSystemSettings, JsonConvert.DeserializeObject<SystemSettings>, nameof(GetSystemSettings))).Data as SystemSettings;
		}
		#endregion

		#region Maps, images and activities
		public static void ClearMaps()
		{
			Maps = new List<Downloads>();
		}

		/// <summary>
		/// The map downloads of one park.
		/// </summary>
		public static async Task GetMaps(Parks park)
		{
			var pulled = await PullPark(park);
			Maps = (pulled?.Downloads ?? new List<Downloads>()).Where(DownloadsUtil.IsMap).ToList();
		}

		/// <summary>
		/// The map downloads of every park; initialize starts from an empty list.
		/// </summary>
		public static async Task<ResultValue> GetMaps(bool initialize)
		{
			if (initialize) ClearMaps();
			var parks = await GetParkList();
			Maps = parks.SelectMany(p => p.Downloads ?? new List<Downloads>()).Where(DownloadsUtil.IsMap).ToList();
			return new ResultValue { Success = parks.Count > 0, Val = Maps.Count };
		}

		/// <summary>
		/// A park's gallery images as the web API has them now; the park takes them.
		/// </summary>
		public static async Task<ResultValue> GetParkImageList(Parks park)
		{
			var pulled = await PullPark(park);
			if (pulled?.Gallery == null) return new ResultValue { Val = -1, Message = TAG + ": no images of " + park.Id };
			Gallery = pulled.Gallery.Images ?? new List<Gallery>();
			park.Gallery = park.Gallery ?? new GalleryJson();
			park.Gallery.Images = Gallery;
			return new ResultValue { Success = true, Val = Gallery.Count };
		}

		/// <summary>
		/// A park's activities are its amenities; an activity's images are the park's gallery
		/// images that name it.
		/// </summary>
		public static Task<ResultValue> GetSubfeatures(Parks park)
		{
			SubFeatures = (park.Amenities ?? new List<string>()).Select(a => new SubFeature
			{
				Id = park.Id + "/" + a,
				ParkId = park.Id,
				ActivityId = AmenitiesUtil.PrimaryGroups.IndexOf(a) + 1,
				Title = a,
				Description = a
			}).ToList();
			var images = park.Gallery?.Images ?? new List<Gallery>();
			NatureImages = SubFeatures.Where(s => s.ActivityId > 0).SelectMany(s => images
				.Where(i => (i.Title + " " + i.Description).IndexOf(s.Description, StringComparison.OrdinalIgnoreCase) >= 0)
				.Select(i => new NatureImage { Url = i.Url, ParkId = park.Id, ActivityId = s.ActivityId, Title = i.Title })).ToList();
			return Task.FromResult(new ResultValue { Success = true, Val = SubFeatures.Count });
		}

		public static Task<bool> GetSubfeatureImageData(SubFeature subfeature)
		{
			subfeature.ImageUrl = NatureImages.FirstOrDefault(i => i.ActivityId == subfeature.ActivityId && i.ParkId == subfeature.ParkId)?.Url;
			return Task.FromResult(subfeature.ImageUrl != null);
		}
		#endregion

		#region Passes and notices
		public static async Task GetParkPasses()
		{
			var result = await Pull(GeneralRS.UrlPasses, JsonConvert.DeserializeObject<ParkPassFile>, nameof(GeneralRS.Methods.Passes));
			PassesSet = (result.Data as ParkPassFile)?.ParkPassData ?? new List<ParkPass>();
		}

		/// <summary>
		/// The details of each pass the app holds (Settings.PassesSet).
		/// </summary>
		public static async Task GetParkPassDetails()
		{
			var details = new List<ParkPass>();
			foreach (var pass in Settings.PassesSet.ToList())
			{
				var result = await Pull(GeneralRS.UrlPassDetails.Replace("{passname}", Uri.EscapeDataString(pass.Id)), JsonConvert.DeserializeObject<ParkPass>, nameof(GetParkPassDetails));
				if (result.Data is ParkPass detail) details.Add(detail);
			}
			PassesSet = details;
		}

		public static async Task GetNoticeIds()
		{
			NoticeIds = ((await Pull(UrlNoticeIds, JsonConvert.DeserializeObject<AIds>, nameof(GetNoticeIds))).Data as AIds)?.Ids;
		}

		/// <summary>
		/// The notices, the most recently changed first (as DBHelper.GetCNoticeRecentList reads
		/// them).
		/// </summary>
		public static async Task GetNotices()
		{
			var result = await Pull(GeneralRS.UrlNotices, JsonConvert.DeserializeObject<NoticesList>, nameof(GeneralRS.Methods.Notices));
			CNoticeSet = ((result.Data as NoticesList)?.Notices ?? new List<Notices>()).OrderByDescending(n => n.Modified).ThenBy(n => n.Uuid, StringComparer.Ordinal).ToList();
		}
		#endregion
	}
}
