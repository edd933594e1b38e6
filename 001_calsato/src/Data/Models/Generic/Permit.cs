namespace calsato.Data.Models.Generic
{
    /// <summary>
    /// A park's reservation permit.
    /// </summary>
    public class Permit
    {
        public string permitId { get; set; }
    }
}
