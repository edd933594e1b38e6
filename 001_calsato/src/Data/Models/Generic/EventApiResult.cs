namespace calsato.Data.Models.Generic
{
    /// <summary>
    /// The fields of an event the detail page reads under the events API's names: its date
    /// ("yyyy-MM-dd") and its park's ids. unparkid 21 marks a park kept under its recreation.gov
    /// id; the parks API here gives a park one id, unparkrecid.
    /// </summary>
    public class EventApiResult
    {
        public string event_date { get; set; }
        public int unparkid { get; set; }
        public string recreationgovid { get; set; }
        public string unparkrecid { get; set; }
    }
}
