using Xamarin.Forms;

namespace calsato.Converters
{
    public partial class DownloadStatusImgConverter : IValueConverter
    {

        string TAG { get; } = "DownloadStatusImgConverter: ";

        /// <summary>
        /// Public parameterless constructor lets XAML create this converter as a resource.
        /// </summary>
        public DownloadStatusImgConverter()
        {
        }
    }
}
