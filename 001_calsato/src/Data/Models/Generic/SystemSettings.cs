using System.Collections.Generic;
using Newtonsoft.Json;

namespace calsato.Data.Models.Generic
{
    /// <summary>
    /// The web API's settings for the app (settings/): the internal identifiers of the parks in
    /// the passport programme.
    /// </summary>
    public class SystemSettings
    {
        [JsonProperty("InternalIdentifiers")]
        public List<string> InternalIdentifiers { get; set; }
    }
}
