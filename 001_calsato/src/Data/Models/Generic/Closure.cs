/*
 * Start and end of a closure read from JSON; both are nullable, so a missing or null value leaves
 * that side unset.
 */
using Newtonsoft.Json;
using System;

namespace calsato.Data.Models.Generic
{
    public class Closure
    {
        private DateTime? _start, _end;

        [JsonProperty("start")]
        public DateTime? Start
        {
            get => _start; set => _start = value;
        }

        [JsonProperty("end")]
        public DateTime? End
        {
            get => _end; set => _end = value;
        }
    }
}
