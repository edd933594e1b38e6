using System;
using System.Globalization;
using calsato.Data.Models;
using Xamarin.Forms;

namespace calsato.Converters
{
    public partial class ParkImageConverter : IValueConverter
    {
        string TAG { get; } = "ParkImageConverter";
        
        /// <summary>
        /// Public parameterless constructor lets XAML create this converter as a resource.
        /// </summary>
        public ParkImageConverter()
        {

        }

        /// <summary>
        /// A park id to the park's image, or null when the park is not stored or has no image.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var url = App.Connection?.Find<Parks>(value as string)?.ImageUrl;
            return string.IsNullOrEmpty(url) ? null : (ImageSource)url;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
