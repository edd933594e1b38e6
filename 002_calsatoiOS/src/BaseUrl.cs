using calsato.DS;
using calsato.iOS;
using Xamarin.Forms;

[assembly: Dependency(typeof(BaseUrl))]
namespace calsato.iOS
{
    /// <summary>
    /// Registered with the DependencyService so shared code can resolve IBaseUrl.
    /// </summary>
    public class BaseUrl : IBaseUrl
    {
        static string SubDirectory;
    }
}
