/*
 * JSON file shape with a run-time string under "_runtime" and ParkPass entries under "pages"; only
 * the pages list can be read back.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace calsato.Data.Models.Generic
{
    public class ParkPassFile
    {
        string runTime = null;
        List<ParkPass> parkPassData = null;

        [JsonProperty("_runtime")]
        public string RunTime
        {
            set { runTime = value; }
        }

        [JsonProperty("pages")]
        public List<ParkPass> ParkPassData
        {
            get { return parkPassData; }
            set { parkPassData = value; }
        }
    }
}
