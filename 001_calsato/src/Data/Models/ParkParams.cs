namespace calsato.Data.Models
{
    /// <summary>
    /// A park's media lookup, kept once it was done: Link is where its first image is, empty when
    /// the park has none.
    /// </summary>
    [SQLite.Table("ParkParams")]
    public class ParkParams
    {
        [SQLite.PrimaryKey]
        public string ParkId { get; set; }

        public string Link { get; set; }
    }
}
