using calsato.Data.Models;

namespace calsato.Data.ViewModel
{
    public partial class PassportParkDetailVM
    {
        /// <summary>
        /// The one instance the park pages bind (TabList, ParkDetail).
        /// </summary>
        public static PassportParkDetailVM Instance { get; } = new PassportParkDetailVM();

        /// <summary>
        /// The park's page on the parks department's web site.
        /// </summary>
        public string SourceOfTruth { get; set; }

        /// <summary>
        /// The park whose detail is open.
        /// </summary>
        public Parks CurrentPark { get; set; }
    }
}
