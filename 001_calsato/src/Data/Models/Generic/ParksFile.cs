/*
 * JSON file shape with a run-time string under "_runtime" and the Parks list under "parks"; the
 * run-time value can be set but not read.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace calsato.Data.Models.Generic
{
    public class ParksFile
    {
        string runTime =null;
        List<Parks> parkData = null;

        [JsonProperty("_runtime")]
        public string RunTime
        {
            set { runTime = value; }
        }

        [JsonProperty("parks")]
        public List<Parks> ParkData
        {
            get { return parkData; }
            set { parkData = value; }
        }
    }
}
