using SQLite;
using calsato.DS;
using calsato.iOS;
using Xamarin.Forms;

[assembly: Dependency(typeof(SQLiteiOS))]
namespace calsato.iOS
{
    /// <summary>
    /// Registered with the DependencyService so shared code can resolve ISQLite.
    /// </summary>
    public class SQLiteiOS : ISQLite
    {
    }
}
