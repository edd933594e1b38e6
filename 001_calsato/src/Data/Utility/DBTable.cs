/*
 * Gathers table names as compile-time string constants, so every query or schema call can use one
 * shared spelling instead of repeating literals.
 */
namespace calsato.Data.Utility
{
	public static class DBTable
	{
		/// <summary>
		/// Because these are const, each value is copied into callers at compile time, so changing
		/// a value means rebuilding every assembly that uses it.
		/// </summary>
		public const string AMENITIES = "amenities";
		public const string COMMENTS = "comments";
		public const string COUNTER = "counter";
		public const string DOWNLOADED = "downloaded";
		public const string DOWNLOADS = "downloads";
		public const string FAVORITES = "favorites";
		public const string FEES = "fees";
		public const string GALLERY = "gallery";
		public const string NOTICES = "notices";
		public const string NOTIFICATION = "notification";
		public const string PARKS = "parks";
		public const string PARK_PASSES = "park_passes";
		public const string PASSPORT = "passport";
		public const string REL_AMENITIES = "rel_amenities";
		public const string REL_NOTICES = "rel_notices";
		public const string RESOURCES = "resources";
		public const string SAVED = "saved";
		public const string SYNC_DATES = "sync_dates";
		public const string CALSATO = "calsato";
		public const string UNITS = "units";
		/// <summary>
		/// This is a separate name from DOWNLOADED, so swapping the two would point code at a
		/// different table.
		/// </summary>
		public const string PARKS_DOWNLOADED = "parks_downloaded";
	}
}
