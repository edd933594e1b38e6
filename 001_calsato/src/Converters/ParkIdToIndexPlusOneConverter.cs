using System;
using System.Globalization;
using Xamarin.Forms;

namespace calsato.Converters
{
    public partial class ParkIdToIndexPlusOneConverter : IValueConverter
    {
        string TAG { get; } = "ParkIdToIndexPlusOneConverter";

        /// <summary>
        /// Public parameterless constructor lets XAML create this converter as a resource.
        /// </summary>
        public ParkIdToIndexPlusOneConverter()
        {
        }

        /// <summary>
        /// A park id to its place in the parks ordered by name, counted from 1 for display; 0 when
        /// the park is not stored. ConvertBack gives the id at a displayed place, or null.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (int)new ParkIdToTabIndexConverter().Convert(value, targetType, parameter, culture) + 1;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return int.TryParse(value?.ToString(), out var place) ? new ParkIdToTabIndexConverter().ConvertBack(place - 1, targetType, parameter, culture) : null;
        }
    }
}
