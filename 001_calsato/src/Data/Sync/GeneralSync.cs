using System;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using calsato.Data.Common;
using calsato.Data.Models;
using calsato.Data.RS;
using calsato.Data.Utility;
using calsato.Data.ViewModel;
using static calsato.Data.ViewModel.ResultValue;
using Device = Xamarin.Forms.Device;
using Log = calsato.Data.Common.Log;

namespace calsato.Data.Sync
{
	/// <summary>
	/// Wraps GeneralRS calls so each sync entry point returns a ResultValue or a bool instead of
	/// throwing.
	/// </summary>
	public class GeneralSync
	{
		private string TAG => LogTag.GetSource();

		private readonly SQLite.SQLiteConnection db;

		public GeneralSync(SQLite.SQLiteConnection connection)
		{
			db = connection;
		}

	
		/// <summary>
		/// Use for clear cache
		/// </summary>
		/// <param name="cts"></param>
		/// <returns></returns>
		public async Task<ResultValue> SyncAll(CancellationTokenSource cts)
		{
			Log.Out(TAG);

			// Starts as a fresh ResultValue so the catch block always has an object to mark as an
			// error.
			var result = new ResultValue();
			try
			{
				result = await new GeneralRS(db).AdapterAllParks(cts);
			}
			catch (Exception ex)
			{
				// The value is set to the text "Error" before Set, so the error result carries
				// that string.
				result.value = nameof(Status.Error);
				result.Set(Status.Error, result.value, ex: ex, TAG: TAG);
			}

			return result;
		}

		/// <summary>
		/// Park Details
		/// </summary>
		/// <param name="park"></param>
		/// <param name="cts"></param>
		/// <returns></returns>
		public async Task<ResultValue> SyncPark(string park, CancellationTokenSource cts)
		{
			Log.Out(TAG);

			var result = new ResultValue();
			try
			{
				result = await new GeneralRS(db).AdapterPark(park, cts);
			}
			catch (Exception ex)
			{
				// Here result.value is whatever the fresh ResultValue held, since the awaited call
				// threw before assignment.
				result.Set(Status.Error, result.value, ex: ex, TAG: TAG);
			}

			return result;
		}

		/// <summary>
		/// Passes
		/// </summary>
		/// <param name="cts"></param>
		/// <returns></returns>
		public async Task<ResultValue> SyncPasses(CancellationTokenSource cts)
		{
			Log.Out(TAG);

			var result = new ResultValue();
			try
			{
				result = await new GeneralRS(db).AdapterPasses(cts);
			}
			catch (Exception ex)
			{
				result.Set(Status.Error, result.value, ex: ex, TAG: TAG);
			}

			return result;
		}

		/// <summary>
		/// Request updates from API
		/// </summary>
		/// <returns></returns>
		public async Task<bool> SyncLists()
		{
			Log.Out(TAG+"->DataSync::BeginLoading()");

			try
			{
				// A fresh token source first, so an earlier cancellation does not end this pull.
				CommonRS.RenewTokenSource();
				GeneralRS generalRS = new GeneralRS(db);

				ResultValue resultValue = await generalRS.ParksList(CommonRS.cts); // This all parks URL

				// Only an error result is recorded in Statistics; a thrown exception returns false
				// without a record.
				if (!resultValue.IsNoError())
				{
					Statistics.Add(Statistics.ValueType.Sync_Parks, Status.Error.ToString());
					return false;
				}
			}
			catch (Exception ex)
			{
				return false;
            }

            return true;
		}
	}

}
