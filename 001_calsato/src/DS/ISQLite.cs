/*
 * Platform contract through which each platform supplies a sqlite-net SQLiteConnection.
 */
using SQLite;

namespace calsato.DS
{
    public interface ISQLite
    {
        SQLiteConnection GetConnection();
    }
}
