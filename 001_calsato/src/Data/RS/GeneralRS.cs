/*
 * Declares the API endpoint URLs for parks, passes, notices, messages and events. It also provides
 * adapter methods that call the matching fetch methods of this partial class. Each adapter catches
 * any exception and returns an Error ResultValue tagged with the method's name from Methods, so a
 * failure comes back as a result rather than a thrown exception.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using calsato.Data.Common;
using calsato.Data.ViewModel;
using Log = calsato.Data.Common.Log;
using calsato.Data.Models;
using Flurl;
using Flurl.Http;
using Newtonsoft.Json;
using Xamarin;
using Xamarin.Forms;
using Application = Xamarin.Forms.Application;

namespace calsato.Data.RS
{
	public partial class GeneralRS
	{
		#region Constants

		/// <summary>
		/// API Methods
		/// </summary>
		public static readonly string UrlParksList = "parks/".ToApiUrl(); //cache first

		/// <summary>
		/// The braced part, {urlTag}, is a placeholder in the template, not a literal value.
		/// </summary>
		public static readonly string UrlPark = "park/?n={urlTag}".ToApiUrl(); //cache first

		public static readonly string UrlPasses = "passes/".ToApiUrl();
		public static readonly string UrlPassDetails = "passdetails/?name={passname}".ToApiUrl();

		public static readonly string UrlNotices = "notices/".ToApiUrl();
		public static readonly string UrlPullMessages = "messages/".ToApiUrl();

		/// <summary>
		/// This template carries the message, channel, username and password as query parameters.
		/// </summary>
		public static readonly string UrlPushMessages = "PushAlert_Insert/?Message={message}&Channel={channel}&Username={username}&Password={password}".ToApiUrl();

		public static readonly string UrlAllMessages = "AllMessages/".ToApiUrl();

		public static readonly string UrlEvents = "events/".ToApiUrl();
		public static readonly string UrlEventsPark = "parkevents/?name={parkname}".ToApiUrl();

		#endregion

		/// <summary>
		/// Unlike the other classes here, this tag comes from GetSourceForEvents.
		/// </summary>
		private string TAG => LogTag.GetSourceForEvents();

		public async Task<ResultValue> AdapterAllParks(CancellationTokenSource cts)
		{
			// Every adapter below follows this pattern: await the fetch, and on an exception build
			// an Error result that carries the exception and record it under the Methods name.
			try
			{
				var result = await ParksList(cts);
				return result;
			}
			catch (Exception ex)
			{
				ResultValue result = new ResultValue(nameof(ResultValue.Status.Error), ex: ex);
				result.Error(nameof(Methods.ParksList), ex: ex);
				return result;
			}
		}

		public async Task<ResultValue> AdapterPark(string parkTag, CancellationTokenSource cts)
		{
			try
			{
				var result = await Park(parkTag, cts);
				return result;
			}
			catch (Exception ex)
			{
				ResultValue result = new ResultValue(nameof(ResultValue.Status.Error), ex: ex);
				result.Error(nameof(Methods.Park), ex: ex);
				return result;
			}
		}

		public async Task<ResultValue> AdapterPasses(CancellationTokenSource cts)
		{
			try
			{
				var result = await Passes(cts);
				return result;
			}
			catch (Exception ex)
			{
				ResultValue result = new ResultValue(nameof(ResultValue.Status.Error), ex: ex);
				result.Error(nameof(Methods.Passes), ex: ex);
				return result;
			}
		}

		public async Task<ResultValue> AdapterNotices(CancellationTokenSource cts)
		{
			try
			{
				var result = await Notices(cts);
				return result;
			}
			catch (Exception ex)
			{
				ResultValue result = new ResultValue(nameof(ResultValue.Status.Error), ex: ex);
				result.Error(nameof(Methods.Notices), ex: ex);
				return result;
			}
		}
	}
}
