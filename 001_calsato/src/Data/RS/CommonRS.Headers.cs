using System.Threading;
using Xamarin.Essentials;

namespace calsato.Data.RS
{
	/// <summary>
	/// Request headers and shared state of the parks web API calls.
	/// </summary>
	public partial class CommonRS
	{
		public static readonly string PARAM_DEVICE_TOKEN = "X-Device-Token";
		public static readonly string PARAM_PLATFORM = "X-Platform";
		public static readonly string PARAM_VERSION = "X-Version";
		public static readonly string PARAM_TIMESTAMP = "X-Timestamp";

		/// <summary>
		/// When set, a failed pull shows its message as a toast.
		/// </summary>
		public static bool isShowToast = false;

		/// <summary>
		/// Token source shared by the list syncs.
		/// </summary>
		public static CancellationTokenSource cts = new CancellationTokenSource();

		private static string Version => AppInfo.VersionString;

		/// <summary>
		/// Gives the shared list syncs a fresh token source, so an earlier cancellation does not end
		/// the next pull.
		/// </summary>
		public static void RenewTokenSource()
		{
			cts = new CancellationTokenSource();
		}
	}
}
