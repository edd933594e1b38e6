using System;
using System.Threading.Tasks;
using calsato.Data.Common;
using Flurl.Http;

namespace calsato.Utility
{
    public static partial class FiltersUtil
    {
        /// <summary>
        /// The filters' path on the parks web API.
        /// </summary>
        public static readonly string UrlFilters = "filters/";

        /// <summary>
        /// The filters as the web API sends them (JSON), or "" when they cannot be had.
        /// </summary>
        static async Task<string> ExecFilterApiCallAsync()
        {
            try
            {
                return await UrlFilters.ToApiUrl().GetStringAsync();
            }
            catch (Exception e)
            {
                Logger.Error(TAG, "ExecFilterApiCallAsync() - {0}", e.Message);
                return "";
            }
        }
    }
}
