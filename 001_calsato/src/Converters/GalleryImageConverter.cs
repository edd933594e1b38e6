using System;
using System.Globalization;
using calsato.Data.Models;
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

        /// <summary>
        /// A Gallery item to its image: the downloaded file when there is one, else its Url. Virtual
        /// tours and videos show their type's icon, since their Url is no image.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var gallery = value as Gallery;
            if (gallery == null) return null;
            if (gallery.Type == Gallery.TYPE_VTOUR || gallery.Type == Gallery.TYPE_VIDEO) return ImageSource.FromFile(gallery.Type + "_icon");
            var source = string.IsNullOrEmpty(gallery.Location) ? gallery.Url : gallery.Location;
            return string.IsNullOrEmpty(source) ? null : (ImageSource)source;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
