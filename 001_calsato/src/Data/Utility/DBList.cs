/*
 * ParksAsList returns a new, empty list of Parks each time it is read.
 */
using System.Collections.Generic;
using calsato.Data.Common;
using calsato.Data.Models;
using calsato.Data.ViewModel;

namespace calsato.Data.Utility
{
	public static class DBList
	{
		#region Lists

		public static List<Parks> ParksAsList => new List<Parks>();

		#endregion
	}
}
