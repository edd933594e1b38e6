namespace calsato.Data.Models
{
    using System;
    using Newtonsoft.Json;

    /// <summary>
    /// A park as the passport's pickers name it.
    /// </summary>
    public partial class Parks
    {
        /// <summary>
        /// The park's name; a visit (Passport.ParkName) and its visit file go by it.
        /// </summary>
        [JsonIgnore]
        public string DisplayName => Name;

        /// <summary>
        /// The day of the week a check-in can be made for today: none while the park is closed.
        /// </summary>
        [JsonIgnore]
        public string ReopenDay => IsClosed ? null : DateTime.Today.DayOfWeek.ToString();

        /// <summary>
        /// Where the park is (its city) and the places around it, for the check-in's park boxes.
        /// </summary>
        [JsonIgnore]
        public string Location => City;

        [JsonIgnore]
        public string Region => Nearby;

        /// <summary>
        /// A copy of the park, so changing it leaves the stored one as it is.
        /// </summary>
        public static Parks Copy(Parks park)
        {
            return (Parks)park?.MemberwiseClone();
        }
    }
}
