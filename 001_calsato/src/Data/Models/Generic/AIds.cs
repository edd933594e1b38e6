using System.Collections.Generic;
using Newtonsoft.Json;

namespace calsato.Data.Models.Generic
{
    /// <summary>
    /// The ids the web API holds of one kind (parks/ids/, notices/ids/) and how many there are.
    /// </summary>
    public class AIds
    {
        [JsonProperty("count")]
        public int Count { get; set; }

        [JsonProperty("ids")]
        public List<string> Ids { get; set; }
    }
}
