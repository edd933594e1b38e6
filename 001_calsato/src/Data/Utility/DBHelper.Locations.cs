using System.Collections.Generic;
using System.Threading.Tasks;
using calsato.Data.Models;

namespace calsato.Data.Utility
{
	/// <summary>
	/// Where the parks are and which parks match a filter, read from the local tables.
	/// </summary>
	public static partial class DBHelper
	{
		/// <summary>
		/// The keys of the park locations: the ids of the parks that have coordinates.
		/// </summary>
		public static Task<List<string>> GetParkLocations()
		{
			return Task.FromResult(App.Connection.QueryScalars<string>("SELECT id FROM parks WHERE latitude IS NOT NULL AND longitude IS NOT NULL"));
		}

		/// <summary>
		/// The park's own location, or null when the key names no park with coordinates.
		/// </summary>
		public static CLocation GetLocation(string location)
		{
			return App.Connection.FindWithQuery<CLocation>("SELECT id AS ParkId, latitude AS Latitude, longitude AS Longitude FROM parks WHERE id = ? AND latitude IS NOT NULL AND longitude IS NOT NULL", location);
		}

		/// <summary>
		/// Every place of every park: the park's own coordinates and those of its units.
		/// </summary>
		public static Task<List<CLocation>> GetParkLocationsList()
		{
			return Task.FromResult(App.Connection.Query<CLocation>(
				"SELECT id AS ParkId, latitude AS Latitude, longitude AS Longitude FROM parks WHERE latitude IS NOT NULL AND longitude IS NOT NULL " +
				"UNION ALL SELECT park, latitude, longitude FROM units WHERE latitude IS NOT NULL AND longitude IS NOT NULL"));
		}

		#region Parks matching a filter
		/// <summary>
		/// The parks with this attribute (an amenity or activity, e.g. "Camping").
		/// </summary>
		public static List<CLocation> GetParksByAttributes(string attribute)
		{
			return App.Connection.Query<CLocation>(PARKS_QUERY + "WHERE id IN (SELECT park FROM rel_amenities WHERE amenity = ?)", attribute);
		}

		/// <summary>
		/// The parks with a facility (unit) of this name.
		/// </summary>
		public static List<CLocation> GetParksByFacilities(string facility)
		{
			return App.Connection.Query<CLocation>(PARKS_QUERY + "WHERE id IN (SELECT park FROM units WHERE name = ?)", facility);
		}

		/// <summary>
		/// The parks in this city.
		/// </summary>
		public static List<CLocation> GetParksByLocation(string city)
		{
			return App.Connection.Query<CLocation>(PARKS_QUERY + "WHERE city = ?", city);
		}

		/// <summary>
		/// The parks with a visit in the passport (deleted visits left out).
		/// </summary>
		public static List<CLocation> GetPassportParks()
		{
			return App.Connection.Query<CLocation>(PARKS_QUERY + "WHERE name IN (SELECT park_name FROM passport WHERE deleted IS NOT 1)");
		}

		private static readonly string PARKS_QUERY = "SELECT id AS ParkId, latitude AS Latitude, longitude AS Longitude FROM parks ";
		#endregion
	}
}
