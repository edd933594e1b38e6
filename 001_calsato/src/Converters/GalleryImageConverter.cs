using Xamarin.Forms;

namespace calsato.Converters
{
    public partial class GalleryImageConverter : IValueConverter
    {
        string TAG { get; } = "GalleryImageConverter";

        /// <summary>
        /// Public parameterless constructor lets XAML create this converter as a resource.
        /// </summary>
        public GalleryImageConverter() { }
    }
}
