using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace calsato.Data.Models.Generic
{
    /// <summary>
    /// JSON shape of one menu section: a "section" name plus its "items" list.
    /// </summary>
    public class MenuSectionJson
    {
        string section = null;
        List<MenuItem> items = null;

        [JsonProperty("section")]
        public String Section
        {
            get { return section; }
            set { section = value; }
        }

        [JsonProperty("items")]
        public List<MenuItem> Items
        {
            get { return items; }
            set { items = value; }
        }

        /// <summary>
        /// The menu's sections of info pages and links, read from the menu data file shipped with
        /// the library (Data/menu.json).
        /// </summary>
        public static List<MenuSection> ReadMenu()
        {
            using (var stream = typeof(MenuSectionJson).Assembly.GetManifestResourceStream("calsato.Data.menu.json"))
            using (var reader = new StreamReader(stream))
            {
                return JsonConvert.DeserializeObject<List<MenuSectionJson>>(reader.ReadToEnd())
                    .Select(s => new MenuSection(s.Items) { Section = s.Section })
                    .ToList();
            }
        }
    }
}
