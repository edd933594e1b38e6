using System;
using System.Globalization;
using calsato.Data.Models;
using Xamarin.Forms;

namespace calsato.Converters
{
    public partial class ParkIdToTabIndexConverter : IValueConverter
    {
        string TAG { get; } = "ParkIdToTabIndexConverter: ";

        /// <summary>
        /// Public parameterless constructor lets XAML create this converter as a resource.
        /// </summary>
        public ParkIdToTabIndexConverter()
        {
        }

        /// <summary>
        /// A park id to the park's place (from 0) in the local parks ordered by name, or -1 when the
        /// park is not stored. ConvertBack gives the id at a place, or null.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return App.Connection?.QueryScalars<string>("SELECT id FROM parks ORDER BY name").IndexOf(value as string) ?? -1;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var ids = App.Connection?.QueryScalars<string>("SELECT id FROM parks ORDER BY name");
            return int.TryParse(value?.ToString(), out var index) && ids != null && index >= 0 && index < ids.Count ? ids[index] : null;
        }
    }
}
