/*
 * Carries the single message string of a JSON data object.
 */
using Newtonsoft.Json;

namespace calsato.Data.Models.Generic
{
    public class DataJson
    {
        private string _message;

        [JsonProperty("message")]
        public string Message { get => _message; set => _message = value; }
    }
}
