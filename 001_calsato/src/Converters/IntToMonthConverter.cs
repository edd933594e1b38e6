using System;
using System.Globalization;
using Xamarin.Forms;

namespace calsato.Converters
{
    public partial class IntToMonthConverter : IValueConverter
    {
        string TAG { get; } = "IntToMonthConverter: ";

        /// <summary>
        /// Public parameterless constructor lets XAML create this converter as a resource.
        /// </summary>
        public IntToMonthConverter()
        {
        }

        /// <summary>
        /// A month number (1 to 12) to the month's name in the binding's culture; any other value
        /// gives an empty string. ConvertBack reads the name back to its number, or 0.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return int.TryParse(value?.ToString(), out var month) && month >= 1 && month <= 12
                ? (culture ?? CultureInfo.CurrentCulture).DateTimeFormat.GetMonthName(month) : string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return DateTime.TryParseExact(value?.ToString(), "MMMM", culture ?? CultureInfo.CurrentCulture, DateTimeStyles.None, out var date) ? date.Month : 0;
        }
    }
}
