using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using calsato.Data.Common;
using Flurl.Http;
using Newtonsoft.Json;

namespace calsato.Data.RS
{
	/// <summary>
	/// Plain GETs of the web API whose answer the caller reads itself (the terms pages name this
	/// class ApiServices).
	/// </summary>
	public partial class GeneralRS
	{
		/// <summary>
		/// GET of an API path on the configured base: the response whatever its status, or null when
		/// the API could not be reached.
		/// </summary>
		public static async Task<HttpResponseMessage> GetData(string path)
		{
			try
			{
				return (await path.ToApiUrl().AllowAnyHttpStatus().GetAsync()).ResponseMessage;
			}
			catch (FlurlHttpException ex)
			{
				Log.Out(path + ": " + ex.Message);
				return null;
			}
		}

		/// <summary>
		/// The JSON list of TItem of a successful response, or null. TStore names what the caller
		/// keeps the items as; only TItem is read.
		/// </summary>
		public static async Task<IList<TItem>> HandleJsonContentAsync<TStore, TItem>(HttpResponseMessage response)
		{
			if (response == null || !response.IsSuccessStatusCode) return null;
			return JsonConvert.DeserializeObject<List<TItem>>(await response.Content.ReadAsStringAsync());
		}
	}
}
