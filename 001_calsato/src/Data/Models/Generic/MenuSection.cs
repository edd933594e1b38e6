/*
 * Menu section that is itself a list of MenuItem entries with a heading; MenuSectionJson.ReadMenu
 * builds one for each JSON section.
 */
using System.Collections.Generic;

namespace calsato.Data.Models.Generic
{
    public class MenuSection : List<MenuItem>
    {
        string section = null;

        public MenuSection(List<MenuItem> items)
        {
            AddRange(items);
        }

        public MenuSection() : base()
        {
        }

        public string Section
        {
            get { return section; }
            set { section = value; }
        }

    }
}
