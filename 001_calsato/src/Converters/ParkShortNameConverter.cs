using System;
using System.Globalization;
using calsato.Data.Models;
using Xamarin.Forms;

namespace calsato.Converters
{
    public partial class ParkShortNameConverter : IValueConverter
    {
        /// <summary>
        /// Public parameterless constructor lets XAML create this converter as a resource.
        /// </summary>
        public ParkShortNameConverter() { }

        /// <summary>
        /// A park id to the stored park's short name, or its name when it has none; ConvertBack
        /// finds the id by short name.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var park = App.Connection?.Find<Parks>(value as string);
            return string.IsNullOrEmpty(park?.Short) ? park?.Name : park.Short;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return App.Connection?.FindWithQuery<Parks>("SELECT * FROM parks WHERE short = ?", value as string)?.Id;
        }
    }
}
