/*
 * Top-level shape of an events JSON response: a run-time string under "_runtime" and the event
 * list, which stays null when "events" is absent.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace calsato.Data.Models.Generic
{
    public class EventList
    {
        private string _runTime;
        private List<Event> _events;

        [JsonProperty("_runtime")]
        public string RunTime { get => _runTime; set => _runTime = value; }

        [JsonProperty("events")]
        public List<Event> Events { get => _events; set => _events = value; }
    }
}
