using calsato.DS;
using Xamarin.Forms;

namespace calsato
{
    public partial class App
    {
        /// <summary>
        /// The device's files (the passport's visit files).
        /// </summary>
        public static IFileService FileService => DependencyService.Get<IFileService>();
    }
}
