using System;
using System.Globalization;
using Xamarin.Forms;

namespace calsato.Converters
{
    public partial class UriToHostConverter : IValueConverter
    {
        /// <summary>
        /// Public parameterless constructor lets XAML create this converter as a resource.
        /// </summary>
        public UriToHostConverter() { }

        /// <summary>
        /// A Uri, or an absolute URI string, to its host; any other text is returned as it is.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Uri.TryCreate(value?.ToString(), UriKind.Absolute, out var uri) ? uri.Host : value?.ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
