/*
 * Named timing record with a start time and an elapsed time, mapped to the JSON keys name,
 * startTime and elapsedTime. The properties have setters only, so the stored values cannot be read
 * back through them.
 */
using System;
using Newtonsoft.Json;

namespace calsato.Data.Models.Generic
{
    public class ObjectTime
    {
        string name = null;
        DateTime startTime;
        double elapsedTime;

        public string TAG { get; } = "ObjectTime: ";

        [JsonProperty("name")]
        public string Name
        {
            set { name = value; }
        }

        [JsonProperty("startTime")]
        public DateTime StartTime
        {
            set { startTime = value; }
        }

        [JsonProperty("elapsedTime")]
        public double ElapsedTime
        {
            set { elapsedTime = value; }
        }

        /// <summary>
        /// The only constructor takes all three values and routes them through the property
        /// setters.
        /// </summary>
        public ObjectTime(string name, DateTime startTime, double elapsedTime)
        {
            Name = name;
            StartTime = startTime;
            ElapsedTime = elapsedTime;
        }
    }
}
