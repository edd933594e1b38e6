/*
 * Wrapper for JSON whose "notices" array deserializes into Notices models; the list stays null
 * when that key is absent.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace calsato.Data.Models.Generic
{
    public class NoticesList
    {
        List<Notices> notices = null;

        [JsonProperty("notices")]
        public List<Notices> Notices
        {
            get { return notices; }
            set { notices = value; }
        }
    }
}
