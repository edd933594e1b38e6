/*
 * Performs HTTP GET pulls against the API and turns each response into a ResultValue.
 * JsonPullWithCache is the public entry: it checks the method name and turns any exception that
 * escapes into an Error result. JsonPull adds device headers to the request and sets a 25-second
 * cancellation on the caller's token source. It then maps status codes to statuses and can run a
 * deserializer over the body.
 */
using System;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Flurl.Http;
using Newtonsoft.Json;
using Xamarin.Essentials;
using Xamarin.Forms;
using calsato.Data.Common;
using calsato.Data.Models;
using calsato.Data.ViewModel;
using static calsato.Data.ViewModel.ResultValue;
using Log = calsato.Data.Common.Log;

namespace calsato.Data.RS
{
	public partial class CommonRS
	{
		/// <summary>
		/// Log source tag, computed again on each read.
		/// </summary>
		private string TAG => LogTag.GetSource();

		#region SYNC : API CRUD
		/// <summary>
		/// JSON Deserialize With Cache
		/// </summary>
		/// <param name="methodName"></param>
		/// <param name="deserialize"></param>
		/// <param name="cts"></param>
		/// <returns></returns>
		public async Task<ResultValue> JsonPullWithCache(string localIdsStr, IFlurlRequest flurlRequest, CancellationTokenSource cts, string methodName, Func<string, object> deserialize = null)
		{
			var result = new ResultValue();

			// A null method name returns a fresh default ResultValue and sends no request.
			if (methodName == null) return result;

			try
			{
                    result = await JsonPull(flurlRequest: flurlRequest, cts: cts, methodName: methodName, deserialize: deserialize);
            }
			catch (Exception ex)
			{
				result.Set(Status.Error, methodName, ex: ex, TAG: TAG);
			}
			
			return result;
		}

		/// <summary>
		/// Deserialize API response to object
		/// this manner of doing it is to allow the cache method to also use this and be fast.
		/// </summary>
		/// <param name="methodName"></param>
		/// <param name="deserialize"></param>
		/// <param name="cts"></param>
		/// <returns></returns>
		private async Task<ResultValue> JsonPull(IFlurlRequest flurlRequest, CancellationTokenSource cts, string methodName, Func<string, object> deserialize = null)
		{
			var result = new ResultValue(nameof(ResultValue.Status.Error));

			// 25000 ms is set on the caller's own token source, so any other operation sharing
			// that source is cancelled at the same moment.
			cts.CancelAfter(25000);
			try
			{
				var now = DateTime.UtcNow;

				// The timestamp is UTC, but it is formatted with DateTime.ToString, so its text
				// follows the current culture.
				flurlRequest
					.WithHeader(CommonRS.PARAM_DEVICE_TOKEN, DeviceInfo.Model)
					.WithHeader(CommonRS.PARAM_PLATFORM, DeviceInfo.Platform.ToString())
					.WithHeader(CommonRS.PARAM_VERSION, Version)
					.WithHeader(CommonRS.PARAM_TIMESTAMP, now.ToString());

                IFlurlResponse httpResponse = await flurlRequest.GetAsync(cts.Token);
				result.value = await httpResponse.GetStringAsync();
				result.statusCode = httpResponse.StatusCode;

				// Any non-200 code returns early and never reaches the deserializer.
				if (result.statusCode != 200)
				{
					//statuscode check
					result.Set(Status.Error, nameof(Status.Error), statusCode: (HttpStatusCode)result.statusCode);

					// A 304 is first marked NotModified and then overwritten to OK with the body
					// as value, so callers see it as a success.
					if (result.statusCode == 304)
					{
						result.Set(Status.NotModified, nameof(Status.NotModified), statusCode: (HttpStatusCode)result.statusCode);

						if (flurlRequest.Url.ToString().Contains(Common.Config.ParksSyncUrl.ToLower()))
						{
							result.Set(Status.OK, value: result.value); // detect format there
						}
						else
						{
							result.Set(Status.OK, value: result.value);
						}
					}
					else
					{
						result.Message = result.value;
					}

					if (result.statusCode == 500)
					{
						result.Message = result.value;
					}
					else if (result.statusCode == 404)
					{
						result.Message = result.value;
					}
					else if (result.statusCode == 400)
					{
					}

					// The toast shows whichever message the branches above left in place.
					if (CommonRS.isShowToast) result.Message.Toast();
					return result;
				}

				// Conversion
				if (result.value != "[]" && deserialize != null)
				{
					// An empty JSON array "[]" skips this block. On success the deserializer runs
					// twice: once as the null check and again to produce the stored item.
					if (deserialize(result.value) != null)
					{
						object items = deserialize(result.value);

						result.statusCode = 200;

						result.Set(Status.OK, TAG: "Got new stuff and it deserialized OK. " + methodName, value: result.value, item: items);

						return result;
					}
				}

				result.statusCode = 200;
				if (result.value != null)
				{
					// Example: a 200 with body "[]" ends as NoItems. A non-empty body with no
					// deserializer, or one the deserializer mapped to null, ends as OK with the
					// raw text. A null body keeps the initial Error status.
					if (result.value == "[]")
					{
						result.Set(Status.NoItems, result.value);
					}
					else
						result.Set(Status.OK, value: result.value);
				}
			}
			catch (Exception ex)
			{
				// Every exception, including cancellation after the 25-second limit, is reported
				// as status 503 whatever the real cause was.
				result.Set(Status.Error, methodName, ex: ex, TAG: TAG);
				result.statusCode = 503;
			}

			return result;
		}

		#endregion

	}
}
