using calsato.Data.Common;

namespace calsato.Data.Utility
{
	/// <summary>
	/// Static entry points for local database upkeep, grouped under migrations.
	/// </summary>
	public static partial class DBHelper
	{
		/// <summary>
		/// TAG for debugging
		/// </summary>
		public static string TAG = nameof(DBHelper) + ": ";

		#region Database Migrations
		/// <summary>
		/// Autorun just to make sure data is up to date
		/// </summary>
		public static async void RunFirstRun()
		{
            // MigrateSaved runs here and again inside CheckDatabaseUpdates, so it runs twice per
            // first run.
            MigrateSaved();

            CheckDatabaseUpdates();
            CheckAmenities();
        }

        public static void CheckDatabaseUpdates()
		{
			MigrateSaved();
			Log.Out("");
		}

		public static void CheckAmenities()
		{
		}

		public static void MigrateSaved()
		{
		}
		#endregion
	}
}
