/*
 * Shared static lists of park accessibility data. None of these fields has an initializer, so each
 * stays null until code elsewhere assigns it.
 */
using System.Collections.Generic;
using Microsoft.AppCenter.Crashes;
using Plugin.Connectivity;
using calsato.Data.Models;

namespace calsato.Utility
{
    public static class AccessibleUtil
    {
        private static List<Parks> _accessibleParks; //Mobile Friendly Website Park
        private static List<Parks> _accessibleContactParks; // Accessibility Contact
        public static List<string> ParksAccessible;
        public static List<string> ParksAccessibleContact;
        public static List<string> ParksNotAccessible;
    }
}
