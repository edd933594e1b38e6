/*
 * A static holder whose only member is the debug TAG prefix shown below.
 */
using Newtonsoft.Json;
using calsato.Data.Common;
using calsato.Data.Models;
using calsato.Data.ViewModel;
using SQLite;
using static calsato.Data.ViewModel.ResultValue;
using Device = Xamarin.Forms.Device;

namespace calsato.Data.Utility
{
	public static class AssetsUtil
	{
		/// <summary>
		/// TAG for debugging
		/// </summary>
		public static string TAG = "AssetsUtil:: ";
	}
}
