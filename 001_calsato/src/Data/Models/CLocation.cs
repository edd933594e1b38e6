namespace calsato.Data.Models
{
    /// <summary>
    /// A place of a park on the map: the park itself or one of its units.
    /// </summary>
    public class CLocation
    {
        public string ParkId { get; set; }

        public double Latitude { get; set; }

        public double Longitude { get; set; }
    }
}
