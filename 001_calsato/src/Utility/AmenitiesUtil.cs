/*
 * Fixed amenity labels and facility id lists used as shared lookup keys. The strings and list
 * references are static readonly, but the lists themselves are ordinary List<string> instances, so
 * their contents can still be changed.
 */
using System.Collections.Generic;

namespace calsato.Utility
{
    public static class AmenitiesUtil
    {
        /// <summary>
        /// Unlike the fields below, this is not readonly and can be reassigned.
        /// </summary>
        public static string TAG = nameof(AmenitiesUtil);
        /**
         * General lists
         **/
        public static readonly string CAMPING = "Camping";
        public static readonly string RVS_TRAILERS = "RVs/Trailers";
        public static readonly string SHELTERS = "Shelters";
        public static readonly string CABINS = "Cabins";
        public static readonly string LODGING = "Lodging";
        public static readonly string HIKING = "Hiking";
        public static readonly string SWIMMING = "Swimming";
        public static readonly string BIKING = "Biking";
        public static readonly string FISHING = "Fishing";
        public static readonly string BOATING = "Boating";
        public static readonly string EQUESTRIAN = "Equestrian";
        public static readonly string HISTORY_CULTURE_NATURE = "History, Culture & Nature";
        public static readonly string DAY_USE = "Day Use";
        public static readonly string GROUPS = "Groups";
        public static readonly string AMENITIES = "Amenities";

        /**
         * Additional filters
         */
        public static readonly string CAMPSITES = "Campsites";
        public static readonly string GOLF_COURSE = "Golf Course";
        public static readonly string GROUP_SITES = "Group Sites";
        public static readonly string PARK_STORE = "Park Store";
        public static readonly string SOME_ACCESS_FACILITIES = "Some Access Facilities";
        public static readonly string SWIMMING_POOL = "Swimming Pool";
        public static readonly string WIFI = "Wifi";
        /// <summary>
        /// Holds fourteen labels, CAMPING through GROUPS, and leaves out AMENITIES and the
        /// additional filter labels. It must stay below those string fields, because static
        /// initializers run in text order; if it were moved above them, it would capture nulls.
        /// </summary>
        public static readonly List<string> PrimaryGroups = new List<string>
        {
            CAMPING, RVS_TRAILERS, SHELTERS, CABINS, LODGING, HIKING, SWIMMING, BIKING, FISHING, BOATING, EQUESTRIAN, HISTORY_CULTURE_NATURE, DAY_USE, GROUPS
        };

        /// <summary>
        /// Ids are kept as strings, so lookups must use this exact text form. This list is
        /// ExcludeThingsToDo plus "405" and "1200".
        /// </summary>
        public static readonly List<string> FacilityIds = new List<string>() { "440", "445", "450", "460", "455", "470", "465", "475", "405", "1200" };

        public static readonly List<string> ExcludeThingsToDo = new List<string>() { "440", "445", "450", "460", "455", "470", "465", "475" };

        /// <summary>
        /// CampingIds and ShelterIds are subsets of ExcludeThingsToDo. GroupIds' "405" appears in
        /// FacilityIds but not in ExcludeThingsToDo.
        /// </summary>
        public static readonly List<string> CampingIds = new List<string>() { "440", "445" };

        public static readonly List<string> ShelterIds = new List<string>() { "475" };

        public static readonly List<string> GroupIds = new List<string>() { "405" };

    }
}
