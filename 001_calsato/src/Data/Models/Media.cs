namespace calsato.Data.Models
{
    /// <summary>
    /// One media item of a park found by its media lookup: where it is and its kind (Template is
    /// the gallery type, e.g. "image").
    /// </summary>
    [SQLite.Table("Media")]
    public class Media
    {
        [SQLite.Indexed]
        public string ParkId { get; set; }

        public string Link { get; set; }

        public string Template { get; set; }
    }
}
