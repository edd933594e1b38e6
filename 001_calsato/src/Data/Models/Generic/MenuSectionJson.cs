using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace calsato.Data.Models.Generic
{
    /// <summary>
    /// JSON shape of one menu section: a "section" name plus its "items" list, both write-only.
    /// </summary>
    public class MenuSectionJson
    {
        string section = null;
        List<MenuItem> items = null;

        [JsonProperty("section")]
        public String Section
        {
            set { section = value; }
        }

        [JsonProperty("items")]
        public List<MenuItem> Items
        {
            set { items = value; }
        }
    }
}
