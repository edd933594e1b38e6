using System;
using System.Globalization;
using calsato.Data.Models;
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

        /// <summary>
        /// A Gallery item to its title, or to its description when it has no title.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var gallery = value as Gallery;
            return string.IsNullOrEmpty(gallery?.Title) ? gallery?.Description : gallery.Title;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
