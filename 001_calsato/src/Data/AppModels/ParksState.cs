using SQLite;

namespace calsato.Data.AppModels
{
    /// <summary>
    /// A park category the app shows; an account's todoItems can hide a category.
    /// </summary>
    public class ParksState
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }

        [Unique]
        public string Category { get; set; }
    }
}
