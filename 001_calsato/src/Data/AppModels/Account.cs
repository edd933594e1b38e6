using SQLite;

namespace calsato.Data.AppModels
{
    /// <summary>
    /// A stored sign-in; its Id is kept in the SELECTED_ACCOUNT preference.
    /// </summary>
    public class Account : UserContext
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
    }
}
