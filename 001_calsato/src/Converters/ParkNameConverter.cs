using System;
using System.Globalization;
using calsato.Data.Models;
using Xamarin.Forms;

namespace calsato.Converters
{
    public partial class ParkNameConverter : IValueConverter
    {
        /// <summary>
        /// Public parameterless constructor lets XAML create this converter as a resource.
        /// </summary>
        public ParkNameConverter() { }

        /// <summary>
        /// A park id to the stored park's name, or null; ConvertBack finds the id by name.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return App.Connection?.Find<Parks>(value as string)?.Name;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return App.Connection?.FindWithQuery<Parks>("SELECT * FROM parks WHERE name = ?", value as string)?.Id;
        }
    }
}
