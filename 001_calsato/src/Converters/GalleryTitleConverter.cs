using Xamarin.Forms;

namespace calsato.Converters
{
    public partial class GalleryTitleConverter : IValueConverter
    {

        string TAG { get; } = "GalleryTitleConverter: ";

        /// <summary>
        /// Public parameterless constructor lets XAML create this converter as a resource.
        /// </summary>
        public GalleryTitleConverter()
        {
        }
    }
}
